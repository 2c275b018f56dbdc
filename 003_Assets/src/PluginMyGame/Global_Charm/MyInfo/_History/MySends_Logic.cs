/*
 * Keeps a null reference to the sends view logic and does nothing when shown.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using UnityEngine.EventSystems;
using PackPkCharm;

internal class Global_Charm_MyGame_MySends_Logic : UILogic
{
	// 历史界面逻辑
	private Global_Charm_MyGame_MySends_SendsView_Logic _sends_view_logic = null;
	// 界面显示,在该函数中,父窗口已经初始化完毕
	protected override void OnShow()
	{
	}
}
