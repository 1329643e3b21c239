// Stand-in for Unity's AndroidJavaClass (UnityEngine): a Java class reached over JNI, which exists on
// Android only; as an AndroidJavaObject, creating one fails here.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName) { return default(T); }
	}
}
