using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The base of an effect shown on the board (a prefab the effect factory hands out): the pieces it
	/// acts on (and those it cannot destroy), the piece it starts from, its colour; its visual event
	/// (the moment its damage shows) is triggered by the effect; it is finished, and goes, once its
	/// duration has passed on the frame loop (there is no art to play out).
	/// </summary>
	public class ViewEffect : MonoBehaviour, IEffectPrefab
	{
		public Color EffectColor = Color.white;
		public List<ViewPiece> Targets = new List<ViewPiece>();
		public List<ViewPiece> EffectTargets;
		public List<ViewPiece> IndestructibleTargets = new List<ViewPiece>();
		public ViewPiece Initiator;
		public readonly TriggerEvent VisualEventTrigger = new TriggerEvent();
		public float EffectDuration = 1f;
		public float LockBoardDuration;
		private bool Finished;

		public IBoardEvent VisualEvent { get { return VisualEventTrigger; } }

		public GameObject Prefab() { return gameObject; }
		public void SetInitiator(ViewPiece initiator) { Initiator = initiator; }
		public void SetInstanceTargets(IEnumerable<ViewPiece> targets) { Targets = new List<ViewPiece>(targets); }
		public void SetInstanceIndestructibleTargets(IEnumerable<ViewPiece> targets) { IndestructibleTargets = new List<ViewPiece>(targets); }
		public void SetEffectTargets(IEnumerable<ViewPiece> targets) { EffectTargets = new List<ViewPiece>(targets); }
		public void SetInstanceColor(Color effectColor) { EffectColor = effectColor; }
		public virtual bool IsFinished() { return Finished; }

		public virtual void Start()
		{
			StartCoroutine(PlayOut());
		}

		public virtual void OnDestroy()
		{
		}

		private IEnumerator PlayOut()
		{
			yield return new WaitForSeconds(EffectDuration);
			Finished = true;
			Destroy(gameObject);
		}
	}
}
