using System;
using Bejeweled.Model;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The view of a fixture (a prefab the board spawns fixtures from): told of its model when the model
	/// is made; actions take their turns on it for that model.
	/// </summary>
	public class ViewFixture : MonoBehaviour, ISpawnableFixture, IViewActionTarget
	{
		public ModelFixture Model { get; private set; }

		// What a fixture placed from this prefab starts as: its behaviours (descriptors by name), hit points
		// and orientation.
		public string[] Behavior = new string[0];
		public int HitPoints = 1;
		public int Orientation;
		// The fixture's art (none without a prefab that has it): effects fly it loose.
		public GameObject Art;

		public Descriptor[] BehaviorDescriptors() { return Array.ConvertAll(Behavior, Descriptors.FromKey); }
		public int StartingHitPoints() { return HitPoints; }
		public int StartingOrientation() { return Orientation; }

		public virtual void Start()
		{
		}

		public virtual void OnModelCreated(ModelFixture fixture)
		{
			Model = fixture;
		}

		public GameObject DetachArt()
		{
			GameObject art = Art;
			if (art != null) {
				art.transform.SetParent(transform.parent, true);
				Art = null;
			}
			return art;
		}

		public IViewActionSource ActionSource { get { return Model; } }
		public bool IsReadyForAction(IViewAction action) { return ViewAction.IsFree(Model, action); }
		public void BeginAction(IViewAction action) { ViewAction.Begin(Model, action); }
		public void ReleaseFromAction(IViewAction action) { if (Model.CurrentAction == action) Model.CurrentAction = null; }
	}
}
