// Stand-in for the NGUI widgets (global UILabel, UIButton, UIToggle) that the automation code looks
// for on objects: nothing in the game creates them here; a label keeps its text.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIButton : MonoBehaviour
{
}

public class UIToggle : MonoBehaviour
{
}
