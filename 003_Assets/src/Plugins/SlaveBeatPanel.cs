/*
 * The static ShowSlaveBeatView stores the server result and a role name on a new panel before
 * Show. OnShow then fills the text from get_exp and the name, and an item slot from the first
 * get_equips entry.
 */
using entity;
using UnityEngine;
using mygui2;
public class SlaveBeatPanel : MyPanel2
{
	public PackSlave.M2C_SLAVE_BIANCHI beatresult;
	public string rolename;
	protected override void OnShow()
	{
		FindChild ("bg/txt_2", false, true).SetTextByArgs(beatresult.get_exp, rolename);
		// Expects get_equips to hold at least one entry; only the first one is displayed.
		int num = beatresult.get_equips[0];
		equip_ext.SetEquipItemUI(FindChild ("bg/txt_1", false, true), num, 0, true);
	}
	protected override void OnClick(string id)
	{
		if (id != "bg/btn_lingqu")
		{
			return;
		}
		base.Hide();
	}
	public static void ShowSlaveBeatView(PackSlave.M2C_SLAVE_BIANCHI result, string name)
	{
		SlaveBeatPanel slaveBeatPanel = new SlaveBeatPanel();
		slaveBeatPanel.beatresult = result;
		slaveBeatPanel.rolename = name;
		slaveBeatPanel.Show();
	}
}
