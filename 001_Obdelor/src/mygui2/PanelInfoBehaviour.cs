/*
 * Lets a GameObject carry one PanelInfo, with at most one per object.
 */
using UnityEngine;
namespace mygui2
{
	[DisallowMultipleComponent]
	public class PanelInfoBehaviour : MonoBehaviour
	{
		public PanelInfo info;
	}
}
