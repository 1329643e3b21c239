// Stand-in for Unity's Animator (UnityEngine) and what it reads: nothing is animated, and no
// parameter is kept. A state is entered through Play, or by setting a bool parameter where the
// controller, given as a JSON asset, names for that parameter and value (true where none is given)
// the state it enters (what its transitions end in) and the animation event that state's clip
// raises, sent the next frame; a trigger enters nothing. A state's length is that of the
// controller's clip of the same name (a controller and its clips are art, which the host supplies
// where it has them).
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        [SerializeField] private float m_Length;

        public float length { get { return m_Length; } set { m_Length = value; } }
    }

    public class RuntimeAnimatorController : Object
    {
        [SerializeField] private AnimationClip[] m_AnimationClips = new AnimationClip[0];

        public AnimationClip[] animationClips { get { return m_AnimationClips; } set { m_AnimationClips = value; } }

        [System.Serializable]
        public class Transition
        {
            public string m_Parameter;
            public bool m_Value = true;
            public string m_State;
            public string m_Event;
        }

        [SerializeField] internal Transition[] m_Transitions = new Transition[0];
    }

    public struct AnimatorStateInfo
    {
        private readonly string m_Name;
        private readonly float m_Length;

        internal AnimatorStateInfo(string name, float length)
        {
            m_Name = name;
            m_Length = length;
        }

        public float length
        {
            get { return m_Length; }
        }

        // A state answers to its own name and to its path in the base layer.
        public bool IsName(string name)
        {
            return m_Name != null && (name == m_Name || name == "Base Layer." + m_Name);
        }
    }

    public class Animator : Behaviour
    {
        [SerializeField] private RuntimeAnimatorController m_Controller;
        private string m_State;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set { m_Controller = value; }
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            m_State = stateName;
        }

        public void SetTrigger(string name)
        {
        }

        public void SetBool(string name, bool value)
        {
            if (m_Controller != null)
                foreach (RuntimeAnimatorController.Transition t in m_Controller.m_Transitions)
                    if (t.m_Parameter == name && t.m_Value == value)
                    {
                        m_State = t.m_State;
                        string method = t.m_Event;
                        if (!string.IsNullOrEmpty(method)) StandIn.Engine.Post(() => { if (this) gameObject.SendMessage(method); });
                    }
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(m_State, ClipLength(m_State));
        }

        private float ClipLength(string clipName)
        {
            if (m_Controller == null || clipName == null)
                return 0f;
            foreach (AnimationClip clip in m_Controller.animationClips)
            {
                if (clip != null && clip.name == clipName)
                    return clip.length;
            }
            return 0f;
        }
    }
}
