// Stand-in for Unity's colliders (UnityEngine): they keep their enabled flag; there is no physics
// simulation, so no trigger or collision messages are sent.
namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField] private bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    }

    public class BoxCollider : Collider
    {
    }
}
