/*
 * Pulls the 3D art out of the first target piece, places it at this effect's origin and moves the
 * effect onto the overlay camera so it draws in the foreground. Each frame Update watches
 * ImpactTrigger. The first frame it is active in the hierarchy, the visual event fires once and
 * the detached art is destroyed.
 */
namespace Bejeweled.View
{
	using Bejeweled.Events;
	using UnityEngine;

	/// <summary>
	/// Hammer view effect.
	/// </summary>
	public class HammerViewEffect : ViewEffect
	{
		public bool AddShards;
		public GameObject ImpactTrigger; //becomes active at the moment of impact

		private bool ShardsAdded; //has the impact been handled already?
		private GameObject Art; //This is the extracted 3D view of Targets[0]

		/// <summary>
		/// Start this instance.
		/// </summary>
		public override void Start ()
		{
			base.Start ();

			// With no targets, nothing is detached or sent to the overlay camera, but Update still
			// polls ImpactTrigger and fires the event.
			if (Targets.Count > 0) //Targets[0] is the focus of the hammer effect
			{
				Art = Targets[0].DetachArt(); //save reference to the Art
				if(Art != null) //should never be null, but if so it's still okay
				{
					//child Art into the effect gameobject
					Art.transform.parent = gameObject.transform;
					Art.transform.localPosition = Vector3.zero;
				}
				
				//Display in forground
				CameraController.Instance.AddToOverlayCamera(gameObject);
			}
			
			ShardsAdded = false;
		}

		/// <summary>
		/// Update this instance.
		/// </summary>
		private void Update()
		{
			//if the impact has happened and we haven't handled it already
			if (ImpactTrigger.activeInHierarchy && !ShardsAdded)
			{
				ShardsAdded = true;
				VisualEventTrigger.Trigger(); //broadcast anyone waiting for it
				if(Art != null) //cleanup the art -- we're don't need it anymore
					Destroy(Art);
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			if(CameraController.InstanceOrNull != null) //remove ourselves from the foreground (the art is gone after the impact)
				CameraController.InstanceOrNull.RemoveFromOverlayCamera(gameObject);
		}
	}
}
