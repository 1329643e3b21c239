/*
 * A view effect that stores an instigating piece and can set a layer on a transform and all of its
 * descendants, children first.
 */
using UnityEngine;
using Bejeweled.View;

public class SwapDetonationEffect : ViewEffect {
	protected ViewPiece Instigator;

	public void SetInstigator(ViewPiece instigator) {
		Instigator = instigator;
	}
	
	protected void SetLayerRecursive(Transform trans, int layer) {
		foreach (Transform child in trans) {
			SetLayerRecursive(child, layer);
		}
		trans.gameObject.layer = layer;
	}
}
