/*
 * Lists every wedding package in DB.WeddingList and lets the player order one for the wedding held
 * in weddinginfo. OnShow clears and rebuilds the rows, and updateitem fills in each row's
 * background, title, description and cost. updateitem also stores the package on the row's cost
 * button. OnClick reads the package back from that button, checks that the player can pay, shows a
 * yes/no confirmation and sends the order request only on yes. weddinginfo must be assigned before
 * a cost button is clicked, because its times and id are read there.
 */
using mygui2;
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using entity;

public class WeddingOrderPanel : MyPanel2 {

  public WeddingOrder weddinginfo;

  UnityEngine.UI.List m_orderlist;

  protected override void OnInit()
  {
    m_orderlist = FindChild("orderList").GetComponent<UnityEngine.UI.List>();
  }

  protected override void OnShow()
  {
    updateview();

  }

  void updateview()
  {
    m_orderlist.RemoveAllItems(false);
    for(int i=0;i<DB.WeddingList.Count;i++)
    {
      GameObject item = m_orderlist.AddItem();
      updateitem(item,DB.WeddingList[i]);
    }
  }

  void updateitem(GameObject item, Wedding info)
  {
    // The background image name is the fixed prefix followed by the package type.
    item.FindChild("backgroundimg").SetRawImage("bg-banquetinfo0"+info.type);
    item.FindChild("title").SetText(WeddingUtils.getWeddingNameStr(info));
    EquipBase lifu=DB.EquipBaseMap[info.lifuid];
    item.FindChild("infotext").SetText(Lang.GetString("wedding_gift_prompt",info.guest_num,info.card_num,lifu.title,info.reward_name));
    GameObject cost_go=item.FindChild("costrose");
    // A positive cost_vouchgold means the package is paid for in that currency; otherwise
    // cost_gold is shown and charged.
    if (info.cost_vouchgold >0)
    {
      cost_go.FindChild("costnumber").SetText("喜帖数量："+info.cost_vouchgold);
    }
    else
    {
      cost_go.FindChild("costnumber").SetText("世界玫瑰数量："+info.cost_gold);
    }
	// OnClick retrieves this Wedding through mygui_ext.GetData(_cur_sender).
	cost_go.SetData(info);

  }

  protected override void OnClick(string id)
  {
    // Only costrose orders a package; costgold opens help text, and any other id does nothing.
    if (id !="costrose")
    {
      if (id !="costgold")
        return;
      CommonHelpPanel.ShowHelp(Lang.GetString("wedding_orderhelp"), TextAnchor.UpperLeft);
      return;
    }

    var info = mygui_ext.GetData(_cur_sender) as entity.Wedding;

    var role = PluginMM.role.model.role;
    var begintime=TimeUtils.GetServerTimeAsDateTime_AtSec(weddinginfo.start_time);
    var endtime=TimeUtils.GetServerTimeAsDateTime_AtSec(weddinginfo.end_time);
    // Hours and minutes are not zero-padded, so 18:05 appears as 18:5.
    string timetext=string.Format("{0}:{1}-{2}:{3} {4}",begintime.Hour,begintime.Minute,endtime.Hour,endtime.Minute,WeddingUtils.getWeddingNameStr(info));
    string content;
    if (info.cost_vouchgold <=0)
    {
      // If the player cannot afford the package, a tip is shown and the method returns without
      // asking or sending anything.
      if (role.gold < info.cost_gold )
      {
        BaseMM.notice.ShowTip(Lang.GetString("wedding_nogold"), false, false);
        return;
      }
      content=Lang.GetString("wedding_consumegold",TipsUtils.GetConsumeTips(info.cost_gold, true),timetext,WeddingUtils.getWeddingNameStr(info));
      CommonMessagePanel.ShowYesNo("",content, ()=>{
        PluginMM.wedding.model.SendOrdringreq(weddinginfo.weding_id,info.id);
      },null, "",0);
    }
    else 
    {
      // The available voucher balance is gold minus game_gold; for example, 500 − 300 leaves 200,
      // which is enough for a cost of 150.
      var gold=role.gold -role.game_gold;
      if (gold <info.cost_vouchgold)
      {
        BaseMM.notice.ShowTip(Lang.GetString("wedding_novouch"), false, false);
        return;
      }
      content=Lang.GetString("wedding_consumegold","喜帖"+info.cost_vouchgold,timetext,WeddingUtils.getWeddingNameStr(info));
      // The request is sent only from the yes callback; the no callback is null, so declining does
      // nothing.
      CommonMessagePanel.ShowYesNo("",content, ()=>{
        PluginMM.wedding.model.SendOrdringreq(weddinginfo.weding_id,info.id);
      },null, "",0);
    }

  }

}
