/*
 * Turns UI drag gestures into callbacks: each drag step reports pointer movement scaled to the
 * element's size, begin and end are relayed once per drag, and a drag moving beyond ten pixels
 * from its start cancels the pending click.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

class RoomTouchBehaviour : UIBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    public Action<Vector2> OnDragEvent;
    public Action OnDragEndEvent;
    public Action OnDragBeginEvent;
    private bool _is_drag;
    private RectTransform _rt;
    private Vector2 _start_pos;

    Vector2 getDeltaValue(PointerEventData eventData)
    {
        if (_rt == null)
            _rt = this.transform as RectTransform;

        Rect rect = _rt.rect;
        Vector2 size = rect.size;
        Vector2 delta = eventData.delta;

        // Dividing by the size and doubling maps a full-width drag to 2; for example, 50 pixels
        // across a 200-pixel rect gives 0.5.
        float x = delta.x / size.x * 2;
        float y = delta.y / size.y * 2;
        Vector2 value = new Vector2(x, y);
        return value;
    }
    public void OnDrag(PointerEventData eventData)
    {
        Vector2 deltaValue = getDeltaValue(eventData);
        if (eventData.eligibleForClick)
        {
            var delta = eventData.position - _start_pos;
            // Comparing squared lengths avoids a square root; 10 * 10 sets a 10-pixel radius.
            if (delta.sqrMagnitude > 10 * 10)
            {
                eventData.eligibleForClick = false;
            }
        }
        if (OnDragEvent == null)
            return;

        OnDragEvent(deltaValue);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Skips end events that have no matching begin.
        if (!_is_drag)
            return;

        _is_drag = false;

        if (OnDragEndEvent == null)
            return;

        OnDragEndEvent();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        _is_drag = true;
        _start_pos = eventData.position;

        if (OnDragBeginEvent == null)
            return;

        OnDragBeginEvent();
    }
}
