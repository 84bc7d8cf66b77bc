// Stand-in for the standard assets' AutoMoveAndRotate: empty, since stoptrafficcar only switches
// its enabled.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class AutoMoveAndRotate : MonoBehaviour { }
}
