/*
 * Counter content item whose key is simply its asset's name.
 */
using UnityEngine;

namespace Bejeweled.Content
{
	public class CounterDescription : ScriptableObject, ICounter
	{
		public string Key()
		{
			return name;
		}
	}
}
