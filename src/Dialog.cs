using UnityEngine;

// The base of a dialog that DialogManager shows: its close button calls OnCloseClick, and Close
// destroys it (its OnDestroy then runs, and it leaves the dialog manager's back stack).
public class Dialog : MonoBehaviour
{
	public virtual void OnCloseClick()
	{
		Close();
	}

	public void Close()
	{
		Destroy(gameObject);
	}
}
