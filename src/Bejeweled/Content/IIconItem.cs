using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// Interface for a content item that has an Icon
	/// </summary>
	public interface IIconItem 
	{
		/// <summary>
		/// Get the icon representing this content item. 
		/// </summary>
		Sprite GetIcon();

	}
}
