/*
 * Bundles the canvas GameObject and components that UIChain.CreatePanelInfo builds for one panel,
 * together with its owning IPanel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace mygui2
{
	public class PanelInfo
	{
		public GameObject go;
		public RectTransform rt;
		public Canvas canvas;
		public CanvasGroup group;
		public CanvasScaler scaler;
		public GraphicRaycaster ray;
		public IPanel panel;
	}
}
