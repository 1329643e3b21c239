// The map's live hub button, as the live hub navigator and the map HUD know it: the messages widget,
// whose hub opens at a page, at the page the first-time experience sets for its next opening, and
// closes.
public class LiveHubWidget : MessagesWidget
{
	public void ShowPage(int pageIndex)
	{
		ShowMessages(pageIndex);
	}

	public void SetFueOverrideIndex(int pageIndex)
	{
		SetOpeningPage(pageIndex);
	}

	public void Close()
	{
		if (liveHub != null)
		{
			liveHub.Close();
		}
	}
}
