/*
 * Hands this fixture's per-direction cell counts, move pacing and starting state to the model when
 * the model is created, and reflects the model's state on screen. Start builds one suction
 * particle effect for each direction with a positive cell count, parents it here and hides it.
 * SetVisualState later plays the expand or contract sound and shows or hides all of those effects
 * together. UpdateState writes the moves-until-change number into a child Text and animates it
 * only when one move is left. The SuctionEffects list ties these steps together, so effects exist
 * only once Start has run.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Bejeweled.Model;

namespace Bejeweled.View
{
	public class AccordionFixture : ViewFixture 
	{
		/// <summary>
		/// A direction with zero or a negative count gets no suction effect; all four values reach
		/// the model unchanged.
		/// </summary>
		public int LeftCells;
		public int RightCells;
		public int UpCells;
		public int DownCells;
		public int MovesPerExpansion = 1;
		public int MovesPerContraction = 1;
		public bool AutomagicTrigger;
		public int InitialMoveCount;
		public bool InitiallyExpanded;
        /// <summary>
        /// When null, InitEffects creates nothing and SetVisualState toggles an empty list.
        /// </summary>
        public GameObject CellSuctionEffect;
        private List<GameObject> SuctionEffects = new List<GameObject>();

		public override void Start()
		{
			InitEffects();
		}

		public virtual void OnDrawGizmos()
		{
			Gizmos.DrawIcon( transform.position, "swirl" );
		}

        /// <summary>
        /// Called from Start. The list is never cleared here, so a second call would add a second
        /// set of effects.
        /// </summary>
        public void InitEffects()
        {
            if (CellSuctionEffect != null)
            {
                float SpawnLocationOffset = 0f;
                //--------------------
                if (LeftCells > 0)
                {
                    // left
                    SpawnLocationOffset = ((float)LeftCells + 0.5f) * -1f;
                    // For LeftCells = 3 the offset is -(3 + 0.5) = -3.5, which puts the effect 3.5
                    // local units left of the fixture. Right and up use the same formula without
                    // the sign, and down negates it again.
                    Vector3 spawnLoc = new Vector3(SpawnLocationOffset, 0f, 0f);
                    // SetupSuctionEffect applies this as a world rotation, so each side keeps
                    // these fixed angles whatever the fixture's own rotation is.
                    Quaternion rotation = Quaternion.Euler( new Vector3( 0, 90, -270 ) );
                    SetupSuctionEffect( LeftCells, spawnLoc, rotation );
                }

                if (RightCells > 0)
                {
                    // right
                    SpawnLocationOffset = (float)(RightCells) + 0.5f;
                    Vector3 spawnLoc = new Vector3(SpawnLocationOffset, 0f, 0f);
                    Quaternion rotation = Quaternion.Euler( new Vector3( 0, -90, -90 ) );
                    SetupSuctionEffect( RightCells, spawnLoc, rotation );
                }

                if (UpCells > 0)
                {
                    // up
                    SpawnLocationOffset = (float)(UpCells) + 0.5f;
                    Vector3 spawnLoc = new Vector3(0f, SpawnLocationOffset, 0f);
                    Quaternion rotation = Quaternion.Euler( new Vector3( 90, 0, 0 ) );
                    SetupSuctionEffect( UpCells, spawnLoc, rotation );
                }

                if (DownCells > 0)
                {
                    // down
                    SpawnLocationOffset = ((float)DownCells + 0.5f) * -1f;
                    Vector3 spawnLoc = new Vector3(0f, SpawnLocationOffset, 0f);
                    Quaternion rotation = Quaternion.Euler( new Vector3( -90, -90, -90 ) );
                    SetupSuctionEffect( DownCells, spawnLoc, rotation );
                }

                //--------------------
                if (SuctionEffects != null)
                {
                    foreach (GameObject obj in SuctionEffects)
                    {
                        // Effects start hidden; only SetVisualState(true) reveals them.
                        obj.SetActive( false );
                    }
                }
            }
        }

        private void SetupSuctionEffect( int cells, Vector3 locationOffset, Quaternion rot )
        {
            // The effect is spawned at the origin and positioned through localPosition after
            // reparenting, so the offset is relative to this fixture.
            GameObject suctionObject = (GameObject)Instantiate( CellSuctionEffect, Vector3.zero, Quaternion.identity );
            suctionObject.transform.parent = this.gameObject.transform;
            suctionObject.transform.localPosition = locationOffset;
            // The z scale stretches the effect to the cell count; for example, 3 cells give a z
            // scale of 3.
            suctionObject.transform.localScale = new Vector3( 0.92f, 0.5f, (float)cells );
            suctionObject.transform.rotation = rot;
            SetupSuctionEffectParticleSystem( suctionObject, cells );
            if (suctionObject != null)
            {
                SuctionEffects.Add( suctionObject );
            }
        }

        private void SetupSuctionEffectParticleSystem( GameObject suctionObject, int cellCount )
        {
            ParticleSystem particles = suctionObject.GetComponent<ParticleSystem>();

            var emission = particles.emission;

            // Three or more cells get faster, denser particles (speed 2, rate 60), while one or
            // two cells get speed 0.5 and rate 40. Writing rate through the emission module handle
            // changes the particle system itself.
            if (cellCount > 2)
            {
                particles.startSpeed = 2f;
                emission.rate = new ParticleSystem.MinMaxCurve( 60f );
            }
            else
            {
                particles.startSpeed = 0.5f;
                emission.rate = new ParticleSystem.MinMaxCurve( 40f );
            }
        }

		public void SetVisualState(bool expanded)
		{
            // Everything below happens only when a Renderer exists on this object or a child;
            // without one, the call changes nothing.
            Renderer accordionRenderer = this.GetComponentInChildren< Renderer >();

            if (expanded)
            {
                if (accordionRenderer != null)
                {
                    App.SoundManager.PlaySoundEvent( AudioEventList.PLAY_ACCORDION_EXPAND, gameObject );

                    if (SuctionEffects != null)
                    {
                        foreach (GameObject obj in SuctionEffects)
                        {
                            obj.SetActive( true );
                        }
                    }
                }
            }
            else if (accordionRenderer != null)
            {
                    App.SoundManager.PlaySoundEvent( AudioEventList.PLAY_ACCORDION_CONTRACT, gameObject );

                if (SuctionEffects != null)
                {
                    foreach (GameObject obj in SuctionEffects)
                    {
                        obj.SetActive( false );
                    }
                }
            }
		}

		public override void OnModelCreated(ModelFixture model)
		{
			base.OnModelCreated(model);
			// Forwards the inspector values after the base handling, in the order
			// InitializeAccordion takes them.
			model.InitializeAccordion(LeftCells, RightCells, UpCells, DownCells,
				AutomagicTrigger, MovesPerExpansion, MovesPerContraction, 
				InitialMoveCount, InitiallyExpanded);
		}

		public void UpdateState(bool stateExpanded, int movesUntilChange)
		{
			Text movesText = this.GetComponentInChildren<Text> ();
			UI.UITween tween = this.GetComponentInChildren<UI.UITween> ();

			movesText.text = string.Format("{0}", movesUntilChange);
			// The tween runs only at exactly one move left: 2 leaves it off, 1 turns it on, and 0
			// turns it off again.
			tween.enabled = (movesUntilChange == 1);
		}
	}
}
