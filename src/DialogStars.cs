using UnityEngine;

/// <summary>
/// The stars a dialog shows for a level: as many of its star objects as stars earned are shown.
/// </summary>
public class DialogStars : MonoBehaviour
{
	public GameObject[] Stars = new GameObject[0];

	public void Initialize(int starCount)
	{
		for (int i = 0; i < Stars.Length; i++)
		{
			Stars[i].SetActive(i < starCount);
		}
	}

	public void AnimateStarsEarned(int starCount)
	{
		Initialize(starCount);
	}
}
