// Stand-in for Unity's Input (UnityEngine): this machine has no touch screen, mouse or gyroscope, so
// there are no touches, the mouse stays at the origin and the gyroscope is off and at rest. Taps and
// drags reach the game as events (UnityEngine.EventSystems.ExecuteEvents) instead.
namespace UnityEngine
{
    public static class Input
    {
        private static readonly Gyroscope s_Gyro = new Gyroscope();

        public static int touchCount
        {
            get { return 0; }
        }

        public static Vector3 mousePosition
        {
            get { return Vector3.zero; }
        }

        public static Gyroscope gyro
        {
            get { return s_Gyro; }
        }
    }

    public class Gyroscope
    {
        internal Gyroscope() { }

        // No gyroscope here: switching it on has no effect.
        public bool enabled
        {
            get { return false; }
            set { }
        }

        public Quaternion attitude
        {
            get { return Quaternion.identity; }
        }

        public Vector3 rotationRate
        {
            get { return Vector3.zero; }
        }
    }
}
