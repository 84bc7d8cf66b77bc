// Stand-in for the minimap's marker: only the flag that pickups switches off.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
	public bool isActive = true;
}
