// Stand-in for the RAIN AI plug-in: the AI rig is a component that is only switched on and off.
using UnityEngine;

namespace RAIN.Core {
	public class AIRig : MonoBehaviour { }
}
