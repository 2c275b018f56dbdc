/*
 * Quantity picker for donating an item: the public fields configure it, OnShow draws the item slot
 * and labels and bounds the NumberInput, OnChange keeps two computed values in step with the
 * input, and confirming passes the chosen amount to callbackFun and hides. ShowDonateTutengView
 * fills every field before Show because OnShow reads them.
 */
using System;
using mygui2;
using entity;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CommonDonatePanel : MyPanel2 {
	NumberInput inputcontrl;
	Text valueText1,valueText2;

	public Action<int> callbackFun;
	public int maxnum;
	public int minnum;
	
	public int curnum;

	public string namestring1;
	public string namestring2;
	public int itemid;

	public int nameAddNum1;
	public int nameAddNum2;

	public string buttonstring;

	protected override void OnInit(){
		inputcontrl = FindChild("INPUT",false,true).GetComponent<NumberInput>();
		valueText1 = FindChild("VALUE_1",false,true).GetComponent<Text>();
		valueText2 = FindChild("VALUE_2",false,true).GetComponent<Text>();
	}
	protected override void OnShow(){
		var itembase =  DB.EquipBaseMap [itemid];
		int index = PluginMM.packageControl.model.GetEquipNumberByID(itemid);
		equip_ext.SetEquipBoxUI( FindChild("itemslot",false,true), itemid,index,0 , 2 , true , false, true, -1);
		mygui_ext.SetText(FindChild("TXT_TITLE",false,true),itembase.title);
		inputcontrl.MaxValue = maxnum;
		inputcontrl.MinValue = minnum;
		inputcontrl.Value = curnum;
		mygui_ext.SetText(FindChild("BTN_CONFIRM",false,true),buttonstring);
		mygui_ext.SetText(FindChild("TXT_1",false,true),namestring1);
		mygui_ext.SetText(FindChild("TXT_2",false,true),namestring2);
		updatevalue ();
	}

	protected override void OnClick( string id ) {
		if(id!="BTN_CONFIRM" )
			return ;
		if(callbackFun != null)
		{
			// The callback runs before Hide; with a null callback, confirming just closes the
			// panel.
			callbackFun (inputcontrl.Value);
		}
		Hide();
	}
	/// <summary>
	/// Each value is the input times its multiplier, e.g. input 3 with nameAddNum1 5 shows 15.
	/// </summary>
	void updatevalue(){
		mygui_ext.SetText (valueText1,(inputcontrl.Value*nameAddNum1).ToString());
		mygui_ext.SetText (valueText2,(inputcontrl.Value*nameAddNum2).ToString());
	}

	protected override void OnChange( string id )
	{
		if(id!="INPUT" )
			return ;
		updatevalue ();
	}

	public static CommonDonatePanel ShowDonateTutengView(Action<int> callback)
	{
		int tuTengID = 21011401;
		int num = PluginMM.packageControl.model.GetEquipNumberByID(tuTengID);
		// With none owned it shows a tip and returns null instead of a panel, so callers must
		// handle null.
		if (num <1) {
			BaseMM.notice.ShowTip(Lang.GetString("图腾链兑换币不足"));
			return null;
		}

		var panel = new CommonDonatePanel ();

		panel.callbackFun = callback;
		panel.itemid = tuTengID;
		// The input ranges from 1 to the owned count and starts at 1.
		panel.maxnum = num;
		panel.minnum = 1;

		panel.curnum = 1;

		panel.namestring1 = Lang.GetString("当前累计图腾链兑换币");
		panel.namestring2 = Lang.GetString("兑换币");
		panel.buttonstring = Lang.GetString("献祭图腾链获得积分");


		var itembase = DB.EquipBaseMap [panel.itemid];
		// Both multipliers come from the item's function_value2 under the keys 1 and 2.
		panel.nameAddNum1 = HashtableUtils.GetInt(itembase.function_value2,"1");
		panel.nameAddNum2= HashtableUtils.GetInt(itembase.function_value2,"2");
		panel.Show ();
		return panel;
	}
		
}
