using UnityEngine;

namespace Bejeweled.Ui
{
	/// <summary>
	/// The mark on a cell chosen for a boost that takes several cells: its outro plays once the cells
	/// have moved, and it leaves the cell after it.
	/// </summary>
	public class MultiSelectIndicatorCell : MonoBehaviour
	{
		public void PlayOutro()
		{
			Animator animator = GetComponent<Animator>();
			if (animator != null) {
				animator.SetTrigger("Outro");
			}
		}

		public void DetachCell()
		{
			Destroy(gameObject);
		}
	}
}
