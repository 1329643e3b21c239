/*
 * Holds the post-level flow while the constellations dialog is shown. The HUD stays blocked while
 * the dialog is opening and is unblocked once the opened event sets Open, after which the
 * coroutine waits for the closed event. Setup registers both event listeners and Cleanup removes
 * them, so after the coroutine starts, only those events move the state.
 */
using System.Collections;
using Bejeweled;
using static Bejeweled.App;
using Bejeweled.Events;
using Bejeweled.Meta.Saga.Constellation;

public class PostLevelShowConstellation : PostLevelTransitionState 
{
	enum State
	{
		Closed,
		Opening,
		Open,
	}
	
	private State _state = State.Closed;
	

	
	
	protected override IEnumerator RunStateCoroutine ()
	{
		
		Hud.Instance.BlockUI(true);
		
		if(Hud.Instance.GetConstellations().ShowIfInteresting())
		{
			_state = State.Opening;
		}
		// If nothing is shown and no event arrives, the state stays Closed, so both wait loops
		// fall through at once.
		while(_state == State.Opening)
		{
			yield return null;
		}	
		
		Hud.Instance.BlockUI(false);
		while(_state == State.Open)
		{
			yield return null;
		}
	}	
	protected override void Setup ()
	{
		_state = State.Closed;
		App.Instance.EventManager.RegisterListenerForEvent<ConstellationsDialogClosed>(OnConstellationsClosed);
		App.Instance.EventManager.RegisterListenerForEvent<ConstellationsDialogOpened>(OnConstellationsDialogOpened);
	}
	
	protected override void Cleanup ()
	{
		App.Instance.EventManager.UnregisterListenerForEvent<ConstellationsDialogClosed>(OnConstellationsClosed);
		App.Instance.EventManager.UnregisterListenerForEvent<ConstellationsDialogOpened>(OnConstellationsDialogOpened);
	}
	
	void OnConstellationsClosed (ConstellationsDialogClosed eventData)
	{
		_state = State.Closed;
	}
	void OnConstellationsDialogOpened(ConstellationsDialogOpened constellationsDialogOpened)
	{
		_state = State.Open;
	}
}	
