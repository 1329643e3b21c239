using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The base of an effect shown on the board (a prefab the effect factory hands out): the pieces it
	/// acts on (and those it cannot destroy), the piece it starts from, its colour; its visual event
	/// (the moment its damage shows) is triggered by the effect; finished when its own effect says so.
	/// </summary>
	public class ViewEffect : MonoBehaviour, IEffectPrefab
	{
		public Color EffectColor = Color.white;
		public List<ViewPiece> Targets = new List<ViewPiece>();
		public List<ViewPiece> EffectTargets;
		public List<ViewPiece> IndestructibleTargets = new List<ViewPiece>();
		public ViewPiece Initiator;
		public readonly TriggerEvent VisualEventTrigger = new TriggerEvent();

		public IBoardEvent VisualEvent { get { return VisualEventTrigger; } }

		public GameObject Prefab() { return gameObject; }
		public void SetInitiator(ViewPiece initiator) { Initiator = initiator; }
		public void SetInstanceTargets(IEnumerable<ViewPiece> targets) { Targets = new List<ViewPiece>(targets); }
		public void SetInstanceIndestructibleTargets(IEnumerable<ViewPiece> targets) { IndestructibleTargets = new List<ViewPiece>(targets); }
		public void SetEffectTargets(IEnumerable<ViewPiece> targets) { EffectTargets = new List<ViewPiece>(targets); }
		public void SetInstanceColor(Color effectColor) { EffectColor = effectColor; }
		public virtual bool IsFinished() { return true; }
	}
}
