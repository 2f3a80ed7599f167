// Stand-ins for two plugins: Touch Controls Kit (a touch button is down while the host holds it)
// and the camera filter pack's broken-glass effect (a camera effect that is only switched on and off; nothing is drawn).
using System.Collections.Generic;

namespace TouchControlsKit
{
	public static class InputManager
	{
		public static readonly HashSet<string> held = new HashSet<string> ();
		public static bool GetButton (string buttonName) => held.Contains (buttonName);
	}
}

public class CameraFilterPack_TV_BrokenGlass : UnityEngine.Behaviour { }
