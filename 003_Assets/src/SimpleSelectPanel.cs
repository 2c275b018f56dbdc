/*
 * Shows a titled list in which each row holds its ItemInfo. A click on a row passes that item to
 * the select event, removes every handler, stores the item as the selection and plays the hide.
 */
using System;
using mygui2;
using System.Collections.Generic;
using UnityEngine;

class SimpleSelectPanel:MyPanel2{
	public class ItemInfo{
		public string title;
		public object data;
		public override string ToString ()
		{
			return string.Format ("[ItemInfo: title={0}, data={1}]", title, data);
		}
	}
	public string title;
	public List<ItemInfo> item_list;
	public event Action<ItemInfo> OnSelectdEvent;
	protected override void OnShow ()
	{
		FindChild<UnityEngine.UI.Text>("_title").text = title;
		var list = FindChild<UnityEngine.UI.List> ("_list");
		list.UpdateItems(item_list,UpdateItem);
		// The selection is cleared on each show, so an earlier pick does not carry over.
		sel_data = null;
	}

	void UpdateItem(GameObject go,ItemInfo data){
		go.SetText ("",data.title);
		go.SetData (data);
	}

	public ItemInfo sel_data;

	protected override void OnClick (string id)
	{
		// Clicks whose sender holds no ItemInfo are ignored.
		var data = _cur_sender.GetData () as ItemInfo;
		if (data == null) {
			return;
		}
		if (OnSelectdEvent != null) {
			OnSelectdEvent (data);
			// Handlers are removed after the first selection, so later clicks only update
			// sel_data.
			OnSelectdEvent = null;
		}
		sel_data = data;
		PlayHide ();
	}

	public static void ShowTest(){
		var items = DB.ActiveBaseList.ConvertAll <ItemInfo>(x=>new ItemInfo(){
			title = x.game_title,
			data = x
		});
		SimpleSelectPanel pnl = new SimpleSelectPanel ();
		pnl.title = "选择目标";
		pnl.item_list = items;
		pnl.Show ();
		pnl.OnSelectdEvent += x => {
			Log.LogInfo("选择目标"+x);
		};
	}
}
