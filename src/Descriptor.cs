using UnityEngine;

/// <summary>
/// A property a piece or fixture carries on the board (a colour, a kind of gem, a behaviour).
/// Descriptors are content: one object for each, compared by identity.
/// </summary>
public class Descriptor : ScriptableObject
{
	public int IntValue;

	public string FriendlyName;
}
