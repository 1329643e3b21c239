using UnityEngine;

// The live hub's dialog: its pages, one shown at a time (the page it opens at first), and its
// close button.
public class LiveHub : MonoBehaviour
{
	public GameObject[] Pages;
	public int InitialPage;

	void Start()
	{
		GotoPage(InitialPage, false);
	}

	public void GotoPage(int pageIndex, bool animate)
	{
		for (int i = 0; i < Pages.Length; i++)
		{
			Pages[i].SetActive(i == pageIndex);
		}
	}

	public void Close()
	{
		Destroy(gameObject);
	}
}
