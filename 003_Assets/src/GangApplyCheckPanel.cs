using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class GangApplyCheckPanel : MyPanel2
{
	List applylist;
	protected override void OnInit()
	{
		applylist = FindChild ("ApplyList").GetComponent<List> ();
		PluginMM.gang.model.OnGangInfoUpdata += updateview;
	}

	protected override void OnTerm()
	{
		PluginMM.gang.model.OnGangInfoUpdata -= updateview;
	}

	void updateItem(GameObject item, entity.GangJoinApply roleinfo){
		mygui_ext.SetText (mygui_ext.FindChild (item, "name"), roleinfo.nick + " lv." + roleinfo.level);
		mygui_ext.SetSprite (mygui_ext.FindChild (item, "photo"), "photo/" + roleinfo.prof);
		mygui_ext.SetSprite (mygui_ext.FindChild (item, "sex"), GangUtil.GetGenderPic (roleinfo.gender));
		mygui_ext.SetText (mygui_ext.FindChild (item, "strength_value"), roleinfo.fight_capacity.ToString ());
		mygui_ext.SetData (mygui_ext.FindChild (item, "icon"), roleinfo);
		mygui_ext.SetData (mygui_ext.FindChild (item, "btn_swich"), roleinfo);
		mygui_ext.SetData (item, roleinfo);
	}

	void updateview() {
		if (!Visible) {
			return;
		}
		applylist.RemoveAllItems ();
		entity.Gang gang = PluginMM.gang.model.GangInfo;
		FindChild ("add_checkbox").GetComponent<Toggle> ().isOn = gang.is_direct_join == 1;
		applylist.UpdateItems(PluginMM.gang.model.ApplyList, updateItem, 0);
	}

	protected override void OnShow()
	{
		updateview ();
	}

	protected override void OnClick(string id)
	{
		if(id== "btn_accept") {
			entity.GangJoinApply aply = mygui_ext.GetData(_cur_sender) as entity.GangJoinApply;
			PluginMM.gang.model.SendAcceptApply(aply.cid);
		} else if(id== "btn_decline") {
			entity.GangJoinApply aply = mygui_ext.GetData(_cur_sender) as entity.GangJoinApply;
			PluginMM.gang.model.SendRejectApply(aply.cid);
		} else if(id== "btn_reject") {
			if( PluginMM.gang.model.ApplyList.Count == 0 ) {
				BaseMM.notice.ShowTip(Lang.GetString("no record"));
				return;
			}
			PluginMM.gang.model.SendRejectAll();
		}
	}

	protected override void OnChange(string id){
		if (id.StartsWith ("roletoggle")) {
			return;
		}
		if (id == "add_checkbox") {
			bool b = FindChild ("add_checkbox").GetComponent<Toggle> ().isOn;
			PluginMM.gang.model.SendChangejoin(b?1:0);
		}
	}
}
