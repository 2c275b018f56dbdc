/*
 * Shows the gifts received for a wedding, one row per gift, with totals of the gold and silver
 * amounts and each side's half-share. OnInit finds the list and the empty-state box and subscribes
 * updateview to the model's OnApplyListUpdate event. OnTerm removes that subscription, and OnShow
 * refreshes the view. updateview rebuilds the rows through updateitem, then sums the amounts,
 * splits them in two and writes both totals into labels.
 */
using System;
using PackWedding;
using mygui2;
using UnityEngine;
using entity;

public class WeddingMoneyListLogic: UILogic {

  UnityEngine.UI.List m_moneylist;
  GameObject m_emptybox_go;

  protected override void OnInit()
  {
    m_moneylist = FindChild("moneylist").GetComponent<UnityEngine.UI.List>();
    m_emptybox_go = FindChild("emptybox");
    // The list refreshes whenever the model raises this event; OnTerm must remove the same
    // handler.
    PluginMM.wedding.model.OnApplyListUpdate += updateview;
  }

  protected override void OnTerm()
  {
    PluginMM.wedding.model.OnApplyListUpdate -= updateview;
  }

  protected override void OnShow()
  {
    updateview();
  }


  void updateitem(GameObject item, WeddingGift info)
  {
		GameObject headgo = item.FindChild("headbox");
		GameObject textgo = item.FindChild("textbox");
		string headpath;
		// A null head_id falls back to 0 before the cast.
		headpath = PluginMM.role.model.GetHeadPath((int)(info.role.head_id??0),(int)info.role.prof,(int)info.role.gender);
		headgo.FindChild("vipicon").SetSprite("label_vip"+info.role.vip);
		headgo.FindChild("headimg").SetRawImage(headpath);
		textgo.FindChild("nametext").SetText(info.role.nick+" Lv."+info.role.level);
		string text;
		// A gift with a gold value shows only the gold; any other gift shows its silver, and a
		// null silver value prints as empty text.
		if (info.gold !=null)
			text = "礼金："+info.gold;
		else
			text = "礼物轩栀子花："+info.silver;
    textgo.FindChild("giftnum").SetText(Lang.GetString("wedding_guestgift6", text));

  }

  void updateview()
  {
    // Events that arrive while the panel is hidden are dropped, because OnShow rebuilds the view
    // on the next show.
    if (!Visible)
      return;

    var weddinginfo = PluginMM.wedding.model;
    m_moneylist.RemoveAllItems(false);
    int m;
    int j;
    UInt32? gold;
    int gender = PluginMM.role.model.role.gender;
    {
      int i, guestgiftnum, guestsilvernum;
		  j=0;m=0;
      guestgiftnum=0;guestsilvernum=0;

      if (weddinginfo.giftlist!=null)
      {
        m_moneylist.UpdateItems<WeddingGift>(weddinginfo.giftlist, this.updateitem);
        // j sums gold and m sums silver over all gifts, and null amounts add nothing.
        for(i=0;i<weddinginfo.giftlist.Count;i++)
        {
          var item1=weddinginfo.giftlist[i];
          gold=item1.gold;
          if (gold !=null)
            j+=(int)gold.Value;
          gold=item1.silver;
          if (gold !=null)
            m+=(int)gold.Value;
        }

        // If giftlist is null, this block is skipped, the empty box keeps its last state and both
        // totals stay 0.
        m_emptybox_go.SetActive(weddinginfo.giftlist.Count==0);
        if (weddinginfo.giftlist.Count==0)
          m_emptybox_go.FindChild("costnumber").SetText(Lang.GetString("wedding_nomoney"));
      }

      // Each total is split in half with an odd unit going to gender 2; for example, j=7 gives 3,
      // or 4 when the player's gender is 2.
      guestgiftnum=j/2;
      guestsilvernum=m/2;
      if (j%2>0 && gender==2)
        guestgiftnum++;
      if (m%2>0 && gender==2)
        guestsilvernum++;

      Log.LogInfo("J={0},M={1}",m,j);

      GameObject rose_go=FindChild("rose_number");
      rose_go.SetText(Lang.GetString("wedding_rosenumber","礼金"+j+"+礼物轩栀子花"+m));
		  
      GameObject gift_go=FindChild("guestgift_number");
      gift_go.SetText(Lang.GetString("wedding_guestnumber","礼金"+guestgiftnum+"+礼物轩栀子花"+guestsilvernum));
    }
  }

  protected override void OnClick(string id)
  {
    
  }

}
