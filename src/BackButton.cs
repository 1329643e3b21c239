using UnityEngine;

// The device's back button for the screen it is on: registered while that screen is in front.
public class BackButton : MonoBehaviour
{
	public bool IsRegistered { get; private set; }

	public void RegisterBackButton()
	{
		IsRegistered = true;
	}

	public void UnregisterBackButton()
	{
		IsRegistered = false;
	}
}
