/*
 * Reads used memory on Android by creating a Java object through JNI once and calling its
 * getUsedMemorySize method on each query.
 */
using UnityEngine;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationPerformanceMemoryAndroid : AutomationPerformanceMemory
	{
		AndroidJavaObject javaPerformanceMemeoryObject;

		public AutomationPerformanceMemoryAndroid()
		{
			javaPerformanceMemeoryObject = new AndroidJavaObject("com.lanronix.performancememory.PerformanceMemory");
		}

		public long GetResidentMemoryUsage()
		{
			long memoryUsage = javaPerformanceMemeoryObject.Call<long>("getUsedMemorySize");
			return memoryUsage;
		}
	}
}
