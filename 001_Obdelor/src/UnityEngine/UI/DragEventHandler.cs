using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// 把拖动转成界面事件 "BeginDrag" / "Drag" / "EndDrag", 事件数据带 drag_data (DragEventData)
	/// </summary>
	[AddComponentMenu("Event/Drag Event Handler")]
	public class DragEventHandler : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		private DragEventData _drag_data;

		public DragEventData dragData { get { return _drag_data; } }

		public void OnBeginDrag(PointerEventData eventData)
		{
			_drag_data = new DragEventData(eventData.position);
			Fire("BeginDrag", eventData);
		}

		public void OnDrag(PointerEventData eventData)
		{
			if (_drag_data == null)
				_drag_data = new DragEventData(eventData.position - eventData.delta);
			_drag_data.MoveTo(eventData.position);
			Fire("Drag", eventData);
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			if (_drag_data != null)
				_drag_data.MoveTo(eventData.position);
			Fire("EndDrag", eventData);
			_drag_data = null;
		}

		void Fire(string type, PointerEventData eventData)
		{
			var data = new UIEventData(this, eventData);
			data.drag_data = _drag_data;
			FireBroadcastEvent(type, data);
		}
	}
}
