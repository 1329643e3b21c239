using System.Collections.Generic;
using Bejeweled.Content;
using Bejeweled.Model;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The board's view. For now its smallest form: the handles that tie the model's cells, pieces and
	/// fixtures to the view objects that show them (none yet: a board without a view shows nothing).
	/// </summary>
	public class ViewBoard : MonoBehaviour
	{
		// The board in play, and its level.
		public static ViewBoard Instance { get; private set; }
		public LevelDescription TheLevelDescription;

		void Awake()
		{
			Instance = this;
		}

		private readonly Dictionary<object, IViewActionTarget> Targets = new Dictionary<object, IViewActionTarget>();

		public IViewActionTarget FromHandle(ModelCell cell)
		{
			return Target(cell);
		}

		public IViewActionTarget FromHandle(ModelPiece piece)
		{
			return Target(piece);
		}

		public IViewActionTarget FromHandle(ModelFixture fixture)
		{
			return Target(fixture);
		}

		private IViewActionTarget Target(object handle)
		{
			IViewActionTarget target;
			Targets.TryGetValue(handle, out target);
			return target;
		}
	}
}
