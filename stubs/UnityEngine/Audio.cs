// Stand-in for Unity's AudioSource (UnityEngine): it keeps its settings; there is no sound here, so
// Play plays nothing.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        [SerializeField] private float m_Pitch = 1f;

        public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }

        public void Play()
        {
        }
    }
}
