using UnityEngine;
using UnityEngine.Audio;

namespace LanroNix.Audio
{
    /// <summary>
    /// AudioEvent is a container class that stores the ID, name, and maxInstances values for an AudioEvent,
    /// and keeps track of the current instances of the event.
    /// </summary>
    public class AudioEvent
    {
        public uint ID { get; private set; }
        public string Name { get; private set; }
        private int MaxInstances;
        private int CurrentInstanceCount;

        /// <summary>
        /// Initializes the properties of the AudioEvent instance with the provided values.
        /// </summary>
        public AudioEvent(uint id, string name, int maxInstances)
        {
            ID = id;
            Name = name;
            MaxInstances = maxInstances;
        }

        /// <summary>
        /// This event can be started either if maxInstances == 0 (meaning there is no limit), or if there
        /// are fewer instances than maxInstances.
        /// </summary>
        public bool CanPlay()
        {
            return MaxInstances == 0 || CurrentInstanceCount < MaxInstances;
        }

        /// <summary>
        /// An event should only be tracked if its maxInstances > 0.
        /// </summary>
        public bool TrackEvent()
        {
            return MaxInstances > 0;
        }

        /// <summary>
        /// Increments the instance count when the event starts.
        /// </summary>
        public void EventStarted()
        {
            CurrentInstanceCount++;
        }

        /// <summary>
        /// Decrements the instance count when the event is completed.
        /// </summary>
        public void EventFinished()
        {
            CurrentInstanceCount--;
        }
    }
}
