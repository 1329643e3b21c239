/*
 * Shows a countdown on a board piece and reacts as the count nears its warning level. In play
 * mode, Start instantiates a content prefab under the base gem, takes its TextMeshPro as the
 * label, and displays the sequencer's count if a sequencer is set, or otherwise the inspector
 * DetonationCount. CreateSequencer builds a BombModelSequencer seeded with DetonationCount.
 * SetSequencer subscribes SetDetonationCount to that sequencer's counter changes, so the count
 * shown follows the model. Each real change updates the shake, warning particles, label color and
 * countdown audio against WarningCount. Under ExecuteInEditMode, Start does nothing outside play
 * mode.
 */
using Bejeweled.Model;

using TMPro;

using UnityEngine;

namespace Bejeweled.View
{
    [ExecuteInEditMode]
    public class BombPiece : ViewPiece
    {
        /// <summary>
        /// Shown once the count reaches WarningCount; nothing in this class hides it again.
        /// </summary>
        [SerializeField] GameObject countdownParticles;
        [SerializeField] GameObject contentPrefab;
        [SerializeField] float ShakeIntensity;

        public int DetonationCount = 15;
        public int WarningCount = 3;
        public TextMeshPro CountdownLabel;

        IModelSequencer Sequencer;
        GameObject content;

        /// <summary>
        /// Holds the count from just before the latest update, used only to skip updates that do
        /// not change the value.
        /// </summary>
        int previousCount;

        public override void Start()
        {
            if (Application.isPlaying)
            {
                base.Start();

                if (content == null && contentPrefab != null)
                {
                    content = Instantiate(contentPrefab);
                    content.transform.parent = BaseGem.transform;
                    content.transform.localPosition = Vector3.zero;
                    content.transform.localScale = Vector3.one;

                    CountdownLabel = content.GetComponentInChildren<TextMeshPro>();
                }

                // If the fetched count equals the current one, SetDetonationCount fires no
                // updates, so the label is set explicitly afterwards to show it either way.
                SetDetonationCount(GetDetonationCount());
                SetCountLabel(DetonationCount);
            }
        }

        private int GetDetonationCount()
        {
            if (Sequencer != null)
            {
                return Sequencer.GetCurrentCount();
            } 

            return DetonationCount;
        }

        void OnDestroy()
        {
            DestroyContent();
        }

        public override IModelSequencer CreateSequencer()
        {
            return new BombModelSequencer(DetonationCount);
        }

        public override void SetSequencer(IModelSequencer sequencer)
        {
            Sequencer = sequencer;

            if (Sequencer != null)
            {
                // Sequencer has been initialized; listen for changes.
                Sequencer.OnCounterChanged += SetDetonationCount;
            }
        }

        public void HideLabel()
        {
            if (CountdownLabel != null)
            {
                CountdownLabel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// With WarningCount 3, going from 4 to 3 starts the shake, shows the particles, turns the
        /// label red and plays the countdown sound. Going from 3 back to 5 stops the shake and
        /// clears the tag. A count of 1 or less also sets the tag, and a count of 0 plays no sound.
        /// </summary>
        public void SetDetonationCount(int newCount)
        {
            previousCount = DetonationCount;
            DetonationCount = newCount;

            if(previousCount != DetonationCount)
            {
                UpdateShake(DetonationCount);
                UpdateCountdownParticles(DetonationCount);
                SetCountLabel(DetonationCount);
                PlayCountdownAudio(DetonationCount);

                if (DetonationCount <= 1)
                {
                    tag = "Ascared";
                }
            }
        }

        private void SetCountLabel(int count)
        {
            if (CountdownLabel != null)
            {
                CountdownLabel.text = string.Format("{0}", count);
                // The label turns red at or below WarningCount and white above it.
                CountdownLabel.color = count <= WarningCount ? Color.red : Color.white;
            }
        }

        private void UpdateCountdownParticles(int count)
        {
            if(count <= WarningCount && countdownParticles != null)
            {
                countdownParticles.SetActive(true);
            }
        }

        private void UpdateShake(int count)
        {
            if(count <= WarningCount)
            {
                ShakeShakeShake.Begin(BaseGem, ShakeIntensity, 0.4f, 0.35f);
            }
            else
            {
                // StopShaking also resets the tag, so rising back above WarningCount clears any
                // tag set at a low count.
                StopShaking();
            }
        }

        private void PlayCountdownAudio(int count)
        {
            if(count > 0 && count <= WarningCount)
            {
                App.SoundManager.PlaySoundEvent(AudioEventList.PLAY_FROSTBLOOM_COUNTDOWN, null);
            }
        }

        public void StopShaking()
        {
            ShakeShakeShake.Stop(BaseGem, 0.4f);
            tag = "Untagged";
        }

        private void DestroyContent()
        {

        }

        /// <summary>
        /// Stops the shake and resets the tag when the game removes the piece.
        /// </summary>
        protected override void OnDestroyedByGame()
        {
            StopShaking();
            DestroyContent();
        }

    }
}
