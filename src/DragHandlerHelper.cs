using System;
using UnityEngine;
using UnityEngine.EventSystems;

// A drag area: hands the drags it receives on to whoever listens.
public class DragHandlerHelper : MonoBehaviour, IDragHandler, IEndDragHandler
{
    public event Action<PointerEventData> OnDragEvent;
    public event Action<PointerEventData> OnDragEnded;

    public void OnDrag(PointerEventData eventData)
    {
        if (OnDragEvent != null)
        {
            OnDragEvent(eventData);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (OnDragEnded != null)
        {
            OnDragEnded(eventData);
        }
    }
}
