// Stand-in for the bike's controller: empty, since target only finds it to freeze its Rigidbody.
using UnityEngine;

public class BikeControl : MonoBehaviour { }
