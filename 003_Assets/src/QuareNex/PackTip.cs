/*
 * Four dialog panels built on MyPanel2. Callers set each panel's public fields before calling
 * Show, and OnShow copies those fields into the named child widgets. The enhance panel looks up
 * notice data for the old and new bar values and shows the gain in fight capacity. The help panel
 * shows a title and body text, with an optional title size and colour. The input panel passes the
 * typed string to a callback when "sure" is clicked. The menu panel builds one list row per entry
 * and runs the clicked entry's callback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;
using UnityEngine.EventSystems;

public class CommonEnhancePanel:MyPanel2
{
	/// <summary>
	/// Must be assigned before Show. When it is null, OnShow returns without touching any widget.
	/// </summary>
	public PackChItemBar.M2C_CHITEM_BAR_FULL_REACH_NOTICE EnhanceData = null;

	protected override void OnInit()
	{

	}

	protected override void OnHide()
	{
		

	}

	protected override void OnShow()
	{
		
		FullReachNotice old_notice = null;
		FullReachNotice new_notice = null;
		
		int old_fight=0;
		string desc;
		string stat;
		bool ex;

		
		ex = EnhanceData != null;
		

		if (!ex)
		{
			return;
		}

		// The old lookup may return null, which is allowed. In that case the old-side widgets are
		// hidden and NewRich is shown instead. Only a missing new notice aborts the panel.
		old_notice = PluginMM.equipBarControl.model.GetNoticeData
			(EnhanceData.type, EnhanceData.old_value);
		new_notice = PluginMM.equipBarControl.model.GetNoticeData
			(EnhanceData.type, EnhanceData.new_value);

		ex = new_notice != null;
		if (!ex)
		{
			Log.LogError("notice data not found, type:{0} value:{1}", EnhanceData.type, EnhanceData.new_value);
			Hide();
			return;
		}

		SetText("Middle/Old/OldName", new_notice.title);
		old_fight = 0;

		ex = old_notice != null;
		if (ex)
		{
			SetActive("Middle/OldRich", true);
			SetActive("Middle/Old/OldStat", true);
			SetActive("Middle/NewRich", false);

			old_fight = old_notice.fight_capacity;
			// The "{abc}" placeholder in the description is replaced by the notice's numeric
			// value.
			desc = old_notice.desc.Replace("{abc}", old_notice.value.ToString());
			SetText("Middle/OldRich", desc);
			SetText("Middle/Old/OldStat", Lang.GetString("text_bar_kill_forceadd", old_notice.kill_force));
		}
		else
		{
			SetActive("Middle/OldRich", false);
			SetActive("Middle/Old/OldStat", false);
			SetActive("Middle/NewRich", true);
		}

		stat = new_notice.desc.Replace("{abc}", new_notice.value.ToString());
		SetText("Middle/New/NewName", stat);
		SetText("Middle/New/NewStat", Lang.GetString("text_bar_kill_forceadd", new_notice.kill_force));
		// Shows the gain rather than the total: old capacity 120 and new 200 display 80. With no
		// old notice, old_fight stays 0, so the whole new capacity is shown.
		SetText("Middle/New/NewFight", (new_notice.fight_capacity - old_fight).ToString());
	}

	protected override void OnClick(string id)
	{
		
	}
}

public class CommonHelpPanel:MyPanel2
{
	public string helpinfo;
	/// <summary>
	/// An empty title makes OnShow use the localized default help title.
	/// </summary>
	public string title = "";
	/// <summary>
	/// Values of 0 or less keep the prefab font size, and common1 keeps the prefab colour.
	/// </summary>
	public int title_size = 0;
	public TextStyleId title_style = TextStyleId.common1;
	public TextAnchor anchor = TextAnchor.MiddleLeft;

	protected override void OnShow()
	{
		mygui_ext.SetText(FindChild("inforichtext"), helpinfo);

		if (title != "")
		{
			mygui_ext.SetText(FindChild("titlerichtext"), title);
		}
		else
		{
				mygui_ext.SetText(FindChild("titlerichtext"), Lang.GetString("text_help_info_title"));
		}

		Text title_text = FindChild<Text>("titlerichtext");

		if (title_size > 0)
		{
			title_text.fontSize = title_size;
		}
		if (title_style != TextStyleId.common1)
		{
			
			title_text.color = TextStyleUtils.GetColor(title_style);
		}

		Text text = FindChild<Text>("inforichtext");
		text.alignment = anchor;
	}

	public static CommonHelpPanel ShowHelp(string str,TextAnchor a = TextAnchor.UpperLeft)
	{
		CommonHelpPanel p = new CommonHelpPanel();
		p.helpinfo = str;
		p.anchor = a;
		p.Show();
		return p;
	}

	public static CommonHelpPanel ShowHelp(string title,string content, TextAnchor a = TextAnchor.UpperLeft)
	{
		CommonHelpPanel p = new CommonHelpPanel();
		p.title = title;
		p.helpinfo = content;
		p.anchor = a;
		p.Show();
		return p;

	}
	
	/// <summary>
	/// Before the panel is visible, the values are stored for OnShow to apply. Once visible, they
	/// are written straight to the widget, and in that case even common1 sets the colour.
	/// </summary>
	public void SetTitleSizeAndStyle(int font_size,TextStyleId style_id)
	{
		if (!base.Visible)
		{
			this.title_size = font_size;
			this.title_style = style_id;
		}
		else
		{
			FindChild<Text>("titlerichtext").fontSize = font_size;
			FindChild<Text>("titlerichtext").color = TextStyleUtils.GetColor(style_id);
		}
	}
	public void SetTitleSize(int font_size)
	{
		if (!base.Visible)
			this.title_size = font_size;
		else
			FindChild<Text>("titlerichtext").fontSize = font_size;
	}
}

public class CommonInputPanel : MyPanel2
{
    public string title;
    public string text;
    /// <summary>
    /// Invoked only for the "sure" click, with the typed string and this panel. The panel does not
    /// hide itself, so closing is left to the callback.
    /// </summary>
    public Action<string , MyPanel2> callbackFun;
    protected override void OnInit()
    {

    }

    protected override void OnShow()
    {
       
        mygui_ext.SetText(FindChild("Scroll View/Content/name"), text);
        mygui_ext.SetText(FindChild("titlerichtext"), title);
    }

    protected override void OnClick(string id)
    {
        if (callbackFun == null)
            return;
        if (id == "sure")
        {
            string value = FindChild("Scroll View/InputField/InputString").GetComponent<InputField>().text;
            callbackFun(value, this);
        }
    }

    public static CommonInputPanel ShowPanel(string title, string text, Action<string,MyPanel2> SureCallback)
    {
        CommonInputPanel p = new CommonInputPanel();
        // An empty title falls back to the localized change-name title.
        if (title == "") title = Lang.GetString("text_change_player_name");
        p.title = title;
        p.text = text;
        p.callbackFun = SureCallback;
        p.Show();
        return p;
    }
}

public class CommoneMenuInfo
{
	public string itemstring;
	public System.Action item_callback;
}

public class CommonMenuPanel : mygui2.MyPanel2
{

	public List<CommoneMenuInfo> showiteminfos;
	private UnityEngine.UI.List m_menulist;

	protected override void OnInit()
	{
		m_menulist = gameObject.GetComponent<UnityEngine.UI.List>();

	}

	protected override void OnShow()
	{
		m_menulist.RemoveAllItems();
		GameObject list_item;
		for (int i = 0; i < showiteminfos.Count; i++)
		{
			list_item = m_menulist.AddItem();
			list_item.name = "Item_" + i;
			mygui_ext.SetText(mygui_ext.FindChild(list_item, "ItemInfoString"), showiteminfos[i].itemstring);
		
			// The info object is attached to its row so OnClick can recover it from the clicked
			// sender.
			mygui_ext.SetData(list_item, showiteminfos[i]);
		}
	}

	protected override void OnClick(string id)
	{
		// _cur_sender is the clicked row, and the as cast returns its attached CommoneMenuInfo.
		CommoneMenuInfo map_info = mygui_ext.GetData(this._cur_sender) as CommoneMenuInfo;

		if (map_info.item_callback != null)
		{
            map_info.item_callback();

			// The menu hides only when a callback exists. Clicking a row without one leaves it
			// open.
			Hide();
		}

	}
	public static void ShowPanel(List<CommoneMenuInfo> infolist)
	{
			
		// Calls that TimeUtils.CheckFreq rejects for this key with 1000 are dropped, and no panel
		// is created.
		if (!TimeUtils.CheckFreq("CommonMenuPanel",1000)) return;
	
		CommonMenuPanel mp = new CommonMenuPanel();


		// The caller's list reference is stored, so later changes to it appear the next time
		// OnShow rebuilds the rows.
		mp.showiteminfos = infolist;
		
		
		mp.Show();

	}
}
