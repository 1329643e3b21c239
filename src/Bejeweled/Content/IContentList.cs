using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// A list of content
	/// </summary>
	public interface IContentList<T>
	{
		/// <summary>
		/// The items in the list
		/// </summary>
		List<T> Items();
	}
}
