// Stand-in for CFInput, the touch-input asset's class that the game takes from outside and that
// can't be had here: with no touch controls on screen it hands on to Input.
using UnityEngine;

public static class CFInput
{
	public static bool GetButton(string buttonName) { return Input.GetButton(buttonName); }
}
