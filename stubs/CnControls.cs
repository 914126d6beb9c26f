// Stand-in for CN Controls (third-party touch joysticks): the axes that the touch screen, here the start, sets.
using System.Collections.Generic;
using UnityEngine;

namespace CnControls
{
	public static class CnInputManager
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string name)
		{
			return axes.ContainsKey(name) ? axes[name] : 0;
		}

		public static void SetAxis(string name, float value)
		{
			axes[name] = value;
		}
	}

	/// <summary>
	/// Empty here; the library's joystick reads touch drags.
	/// </summary>
	public class SimpleJoystick : MonoBehaviour
	{
	}
}

public abstract class CNAbstractController : MonoBehaviour
{
}

public class CNJoystick : CNAbstractController
{
}
