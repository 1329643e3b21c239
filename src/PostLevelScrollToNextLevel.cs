/*
 * After a won level, scrolls the saga map to the next node, or animates that node's activation in
 * first-use mode, and yields each frame until ScrollComplete sets canContinue. Setup turns off map
 * touch scrolling and blocks the HUD, and both the coroutine's end and Abort turn them back on.
 */
using System.Collections;
using Bejeweled;
using static Bejeweled.App;
using Bejeweled.Meta;
using Bejeweled.Meta.Saga;
using Bejeweled.Util;

public class PostLevelScrollToNextLevel : PostLevelTransitionState {

	private bool canContinue;

	public override void Abort() {
		base.Abort();
		Hud.Instance.BlockUI(false);
		SagaMap.Instance.mapControl.EnableTouchScrolling(true);
	}

	protected override IEnumerator RunStateCoroutine ()
	{
		if (stateData.won == true) {
			Metagame meta = App.LocalPlayer.Metagame as Metagame;
			bool inFUE = Hud.Instance.fueHelper.InFUEMode();
			if (!inFUE) {
				meta.AutoScrollToNextLevel(stateData.nextNodeIndex, stateData.firstTime, ScrollComplete);
			}
			else {
				SagaMap.Instance.AnimateNodeActivation(stateData.nextNodeIndex, ScrollComplete);
			}												

			while (!canContinue) {
				yield return null;
			}
		}

		Hud.Instance.BlockUI(false);
		SagaMap.Instance.mapControl.EnableTouchScrolling(true);
	}
	
	private void ScrollComplete() {
		canContinue = true;
	}

	protected override void Setup() {
		SagaMap.Instance.mapControl.EnableTouchScrolling(false);
		Hud.Instance.BlockUI(true);
		canContinue = false;
		
		// With a last node index of 0 the wait loop ends at once, without waiting for the scroll
		// callback.
		if (stateData.lastNodeIndex == 0) {
			canContinue = true;
		}

	}
}
