// Replacement for the CrossPlatformInput plug-in (the on-screen joystick's input): a small
// working stand-in that hands on to the engine's input axes.
using UnityEngine;

public static class CrossPlatformInput
{
	public static float GetAxis(string name)
	{
		return Input.GetAxis(name);
	}
}
