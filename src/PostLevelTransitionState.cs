using System.Collections;

/// <summary>
/// A step of what the map shows after a level (the scroll on to the next level): Setup, its
/// coroutine, then Cleanup; Abort cuts it short.
/// </summary>
public abstract class PostLevelTransitionState
{
	// The level just played: whether it was won (for the first time), its node and the next one.
	public class StateData
	{
		public Bejeweled.Content.LevelDescription level;
		public bool won;
		public bool firstTime;
		public int lastNodeIndex;
		public int nextNodeIndex;
	}

	protected StateData stateData;

	public IEnumerator Run(StateData data)
	{
		stateData = data;
		Setup();
		yield return RunStateCoroutine();
		Cleanup();
	}

	protected virtual void Setup()
	{
	}

	protected abstract IEnumerator RunStateCoroutine();

	protected virtual void Cleanup()
	{
	}

	public virtual void Abort()
	{
	}
}
