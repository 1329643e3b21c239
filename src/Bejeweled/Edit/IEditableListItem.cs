using UnityEngine;

namespace Bejeweled.Edit
{
	/// <summary>
	/// An object that implements this interface allows its ItemName field to be displayed editable lists more easily.
	/// </summary>
	public interface IEditableListItem
	{
		/// <summary>
		/// When an IEditableListItem is used in the inspector, this string is shown in the collapsed state as an
		/// easy way to identify one item from another without needed to expand existing items.
		/// </summary>
		string ItemName { get; }
	}
}
