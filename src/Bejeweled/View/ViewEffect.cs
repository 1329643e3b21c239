using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The base of an effect shown on the board (a prefab the effect factory hands out): the pieces it
	/// acts on, the piece it starts from, its colour; finished when its own effect says so.
	/// </summary>
	public class ViewEffect : MonoBehaviour, IEffectPrefab
	{
		public Color EffectColor = Color.white;
		public float EffectDuration;
		public List<ViewPiece> Targets = new List<ViewPiece>();
		public List<ViewPiece> EffectTargets;
		public ViewPiece Initiator;

		public GameObject Prefab() { return gameObject; }
		public void SetInitiator(ViewPiece initiator) { Initiator = initiator; }
		public void SetInstanceTargets(IEnumerable<ViewPiece> targets) { Targets = new List<ViewPiece>(targets); }
		public void SetEffectTargets(IEnumerable<ViewPiece> targets) { EffectTargets = new List<ViewPiece>(targets); }
		public void SetInstanceColor(Color effectColor) { EffectColor = effectColor; }
		public virtual bool IsFinished() { return true; }
	}
}
