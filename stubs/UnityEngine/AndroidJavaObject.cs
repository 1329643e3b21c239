// Stand-in for Unity's AndroidJavaObject (UnityEngine): a Java object reached over JNI, which exists on
// Android only. This machine has no Java VM for the game, so creating one fails, as it does in Unity
// off Android.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args)
		{
			throw new NotSupportedException("AndroidJavaObject " + className + ": there is no Android Java VM here");
		}

		public T Call<T>(string methodName, params object[] args)
		{
			throw new NotSupportedException("AndroidJavaObject." + methodName + ": there is no Android Java VM here");
		}
	}
}
