using UnityEngine;
using UnityEngine.EventSystems;

namespace Bejeweled.Ui
{
	// A boost icon on the wheel: dragging it turns the wheel it is on.
	public class DraggableBoostIcon : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		private BoostWheel _wheel;

		public void SetWheel(BoostWheel wheel)
		{
			_wheel = wheel;
		}

		public void OnBeginDrag(PointerEventData eventData)
		{
			_wheel.BoostDragStarted(gameObject);
		}

		public void OnDrag(PointerEventData eventData)
		{
			_wheel.BoostDragged(eventData);
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			_wheel.BoostDragEnded(gameObject);
		}
	}
}
