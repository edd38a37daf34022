// Stand-in for CnControls' input manager: the on-screen stick is a touch device, so SetAxis plays its part.
using System.Collections.Generic;

namespace CnControls
{
	public static class CnInputManager
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis (string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static void SetAxis (string axisName, float value)
		{
			axes[axisName] = value;
		}
	}
}
