using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The base of a visual effect on the board (a prefab's component): the pieces it starts from and
	/// reaches, its colour. Its smallest form: with nothing to show yet, it is finished at once.
	/// </summary>
	public class ViewEffect : MonoBehaviour, IEffectPrefab
	{
		public GameObject Prefab() { return gameObject; }
		public void SetInitiator(ViewPiece initiator) { }
		public void SetInstanceTargets(IEnumerable<ViewPiece> targets) { }
		public void SetEffectTargets(IEnumerable<ViewPiece> targets) { }
		public void SetInstanceColor(Color effectColor) { }
		public bool IsFinished() { return true; }
	}
}
