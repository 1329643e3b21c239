/*
 * Keeps a queue of ore icons in a grid, driven by ingredient events from the app's event manager.
 * Each created ingredient adds an entry with its own icon under the grid. A drop event tints the
 * earliest matching undropped entry white. A claim event fades the earliest dropped, unclaimed
 * match to clear and then deactivates it. Entries are only ever appended, so claimed ones stay in
 * the list and still count in ShootStars' indexes. ShootStars, once a creation pass has reported
 * at least one ingredient, scales every icon in with staggered delays and reveals hidden grid
 * images one at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Bejeweled;
using Bejeweled.Events;
using UnityEngine.UI;



namespace Bejeweled.Meta.SagaPassive
{
    public class OreQueueWidget : MonoBehaviour
    {
        /// <summary>
        /// Tracks one queued icon: the ingredient type it matches, its transform and object, and
        /// its progress; an entry must be dropped before it can be claimed.
        /// </summary>
        public class OreEntry
        {
            public Descriptor OreType;
            public Transform Ore;
            public GameObject OreIcon;
            public bool IsDropped;
            public bool IsClaimed;
        };

        /// <summary>
        /// Set in Awake from the local player's metagame; the as cast leaves it null when that
        /// metagame is not an IPassiveCrafter.
        /// </summary>
        IPassiveCrafter Meta;

        public GameObject OreIcon;
        public GridLayoutGroup Grid;

        /// <summary>
        /// Easing curve for the scale-in tweens started by ShootStars.
        /// </summary>
        public AnimationCurve OreCurve;

        GameObject OreIconInstance;
        GameObject[] OreIconInstances;
        List<OreEntry> OreEntries;
        /// <summary>
        /// Set by the latest IngredientCreationFinished event; ShootStars does nothing while it is
        /// false.
        /// </summary>
        bool OreEnabled;
        GameObject[] gos;

        /// <summary>
        /// Registers the four handlers, which OnDestroy unregisters, and hides every RawImage under
        /// the grid so MakeChildVisible can reveal them one by one.
        /// </summary>
        void Awake()
        {
            Meta = App.LocalPlayer.Metagame as IPassiveCrafter;

            IEventManager events = App.Instance.EventManager;
            events.RegisterListenerForEvent<IngredientCreated>(HandleOnIngredientCreated);
            events.RegisterListenerForEvent<IngredientDropped>(HandleOnIngredientDropped);
            events.RegisterListenerForEvent<IngredientClaimed>(HandleOnIngredientClaimed);
            events.RegisterListenerForEvent<IngredientCreationFinished>(HandleOnIngredientCreationFinished);

            OreIconInstance = null;
            OreEntries = new List<OreEntry>();

            MakeChildrenInvisible(Grid.transform);
        }

        void MakeChildrenInvisible(Transform parent)
        {
            GameObject parentObject = parent.gameObject;
            RawImage[] uiImages = parentObject.GetComponentsInChildren<RawImage>();
            foreach (RawImage ri in uiImages)
                ri.enabled = false;
        }

        void MakeChildrenVisible(Transform parent)
        {
            GameObject parentObject = parent.gameObject;
            RawImage[] uiImages = parentObject.GetComponentsInChildren<RawImage>();
            foreach (RawImage ri in uiImages)
                ri.enabled = true;
        }

        /// <summary>
        /// Enables only the first RawImage, in GetComponentsInChildren order, that is still
        /// disabled; if all are already enabled nothing changes.
        /// </summary>
        void MakeChildVisible (Transform parent)
        {
            GameObject parentObject = parent.gameObject;
            RawImage[] uiImages = parentObject.GetComponentsInChildren<RawImage>();
            for (int index = 0; index < uiImages.Length; ++index)
            {
                RawImage ri = uiImages[index];
                if ( false == ri.enabled)
                {
                    ri.enabled = true;
                    break;
                }
            }        
        }

        private void OnDestroy()
        {
            IEventManager events = App.Instance.EventManager;
            events.UnregisterListenerForEvent<IngredientCreated>(HandleOnIngredientCreated);
            events.UnregisterListenerForEvent<IngredientDropped>(HandleOnIngredientDropped);
            events.UnregisterListenerForEvent<IngredientClaimed>(HandleOnIngredientClaimed);
            events.UnregisterListenerForEvent<IngredientCreationFinished>(HandleOnIngredientCreationFinished);
        }

        /// <summary>
        /// Instantiates a new icon from the OreIcon prefab, parents it to the grid at unit scale
        /// and zero local position, and appends an entry for the event's descriptor with both flags
        /// false.
        /// </summary>
        void HandleOnIngredientCreated(IngredientCreated param)
        {
            var descriptor = param.Descriptor;

            if (OreIconInstance == null)
                OreIconInstance = GameObject.Instantiate(OreIcon);

            // Create the ore icon instance.                

            if (OreIconInstance != null)
            {
                OreIconInstance.transform.SetParent(Grid.transform);
                OreIconInstance.transform.localScale = Vector3.one;
                OreIconInstance.transform.localPosition = Vector3.zero;

                OreEntry entry = new OreEntry();
                entry.OreType = descriptor;
                entry.Ore = OreIconInstance.transform;
                entry.OreIcon = OreIconInstance;
                entry.IsDropped = false;
                entry.IsClaimed = false;

                OreEntries.Add(entry);
            }

            // Cleared after every call so the next event instantiates its own icon instead of
            // reusing this one.
            OreIconInstance = null;
        }


        /// <summary>
        /// Marks the earliest undropped entry with a matching descriptor as dropped and tweens it
        /// to white over 0.3 seconds; a drop with no such entry is ignored.
        /// </summary>
        void HandleOnIngredientDropped(IngredientDropped param)
        {
            var descriptor = param.Descriptor;
            OreEntry found = null;
            foreach (var entry in OreEntries)
            {
                if (entry.OreType == descriptor && entry.IsDropped == false)
                {
                    found = entry;
                    break;
                }
            }

            if (found != null)
            {
                found.IsDropped = true;
                LeanTween.color(found.Ore.gameObject, Color.white, 0.3f);
            }
        }

        /// <summary>
        /// Only an entry already dropped and not yet claimed qualifies, again the earliest such
        /// match; it fades to clear over 0.3 seconds and KillMe deactivates it 0.5 seconds later.
        /// </summary>
        void HandleOnIngredientClaimed(IngredientClaimed param)
        {
            var descriptor = param.Descriptor;
            OreEntry found = null;
            foreach (var entry in OreEntries)
            {
                if (entry.OreType == descriptor && entry.IsDropped == true && entry.IsClaimed == false)
                {
                    found = entry;
                    break;
                }
            }

            if (found != null)
            {
                found.IsClaimed = true;
                LeanTween.color(found.Ore.gameObject, Color.clear, 0.3f);
                StartCoroutine(KillMe(found.Ore.gameObject));
            }
        }

        void HandleOnIngredientCreationFinished(IngredientCreationFinished param)
        {
            // For example, CountCreated 0 disables ShootStars, while 3 enables it.
            OreEnabled = (param.CountCreated > 0);
        }

        /// <summary>
        /// Each icon scales from zero to one over 0.5 seconds, delayed 0.4 seconds per index, so
        /// three entries start at 0, 0.4 and 0.8 seconds; one hidden grid image shows at once and
        /// one more as each tween completes.
        /// </summary>
        public void ShootStars()
        {
            if (OreEnabled)
            {
                int count = OreEntries.Count;
                MakeChildVisible(Grid.transform);
                for (int index = 0; index < count; ++index)
                {
                    LeanTween.scale(OreEntries[index].OreIcon, Vector3.one, 0.5f).setFrom(Vector3.zero).setEase(OreCurve).setDelay(0.4f * index).setOnComplete(this.StarLanded);
                }
            }
        }

        public void StarLanded()
        {
            MakeChildVisible(Grid.transform);
        }

        /// <summary>
        /// Maps a point seen by one camera onto the z = 0 world plane of another: the point goes to
        /// screen space, is cast as a ray from the second camera, and the hit distance along that
        /// ray gives the world point.
        /// </summary>
        public Vector3 ZPlane3DWorldPosition(Vector3 nguiPosition, Camera nguiCamera, Camera ThreeDWorldCamera)
        {
            Vector3 screenPos = nguiCamera.WorldToScreenPoint(nguiPosition);
            Ray ray = ThreeDWorldCamera.ScreenPointToRay(screenPos);

            Plane plane = new Plane(Vector3.forward, Vector3.zero);
            float hitdist = 0.0f;
            plane.Raycast(ray, out hitdist);
            return ray.GetPoint(hitdist);
        }

        private IEnumerator WaitABit (float theTime)
        {
            yield return new WaitForSeconds(theTime);
        }

        private IEnumerator KillMe(GameObject obj)
        {
            yield return new WaitForSeconds(0.5f);
            obj.SetActive(false);
        }

        /// <summary>
        /// Instantiates the prefab and returns the copy without parenting or configuring it.
        /// </summary>
        public static GameObject Create(GameObject prefab)
        {
            return GameObject.Instantiate(prefab);
        }
    }
}
