using UnityEngine;

// The device's back button for the screen it is on: registered while that screen is in front. No device
// back button presses here, so nothing is kept.
public class BackButton : MonoBehaviour
{
	public void RegisterBackButton()
	{
	}

	public void UnregisterBackButton()
	{
	}
}
