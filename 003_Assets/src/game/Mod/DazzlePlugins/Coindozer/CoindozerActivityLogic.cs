/*
 * Runs the panel for the coin dozer activity. OnShow asks the shared coindozer model for activity
 * info, starts a countdown text, and rebuilds the view. The model's OnDozerUpdate event is hooked
 * in OnInit and unhooked in OnTerm, and it triggers the same rebuild when new data arrives. A
 * rebuild makes one list item per monster entry, then refreshes the coin count and the coin icon.
 * Clicks open the other dozer panels, a reward window listing collected items, the shop for the
 * activity coin, or the rules help.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using entity;

public class CoindozerActivityLogic :mygui2.UILogic
{
    GameObject _content;
    List m_iconList;
    UnityEngine.UI.Text m_countdownText;

    protected override void OnInit()
    {
        _content = FindChild("Root/Panel/Item/nf", false, true);
        m_iconList = mygui_ext.FindChild(_content, "nf/Item/Scroll View/Content", false, true).GetComponent<List>();
        // This handler is removed in OnTerm so the model stops calling into this panel once it is
        // terminated.
        PluginMM.coindozer.model.OnDozerUpdate += updateview;
    }

    protected override void OnTerm()
    {
        PluginMM.coindozer.model.OnDozerUpdate -= updateview;
    }

    protected override void OnShow()
    {
        PluginMM.coindozer.model.SendGetActivityInfo();
        m_countdownText = FindChild("Root/Panel/Item/nf/Item/jsq", false, true).GetComponent<UnityEngine.UI.Text>();

        // Hands updateOpeTime to SetDynText as the source for the countdown text, with a 0.5
        // interval argument.
        mygui_ext.SetDynText(m_countdownText,updateOpeTime,null,0.5f);
        updateview();
    }
 
    void updateview()
    {
        // The model event can fire while the panel is hidden, so the rebuild is skipped until
        // OnShow calls it again.
        if(!Visible)
        {
            return;
        }

        mygui_ext.SetText(mygui_ext.FindChild(_content,"nf/Item/Tips", false, true),Lang.GetString("#SY_COINDOZER_TIP1"));

        // The list is cleared before the null check, so missing data leaves an empty list instead
        // of old items.
        m_iconList.RemoveAllItems(false);

        var opedata = PluginMM.coindozer.model.opedata;
        if(opedata == null)
        {
            return ;
        }

        for (int i = 0; i < opedata.monsters.Count;i++ )
        {
            var coindozerlevelinfo =  opedata.monsters[i];
            var monsterinfo = DB.MonsterBaseMap[coindozerlevelinfo.monster_id];
            var item = m_iconList.AddItem();

            // Storing the level entry on the item lets the HsItem click read it back with GetData.
            mygui_ext.SetData(item, coindozerlevelinfo);

            mygui_ext.SetRawImage(mygui_ext.FindChild(item, "bg/pic", false, true), "resource/image/monstercover/" + monsterinfo.pic_id);

        }

        updateitemnum();
    }

    private String updateOpeTime(UnityEngine.UI.Text text,object data)
    {
        PackCoinDozer.ope_coin_dozer opedata =  PluginMM.coindozer.model.opedata;
        int remaintime;
        // The text stays empty until activity data has arrived.
        String remain_str = "";

        if(opedata != null)
        {
            // end_time is in seconds, so the server time in milliseconds is divided by 1000 first;
            // for example, end_time 1000 and a server time of 940500 ms give 1000 - 940 = 60
            // seconds.
            remaintime = opedata.end_time - (int)(TimeUtils.GetServerTimeMs() / 1000);
            remain_str = Lang.GetString("#SY_REMAINTIME") + TimeUtils.Format_Time_By_Seconds(remaintime, true);
        }
        return remain_str;
    }

    private void updateitemnum()
    {
        CoinDozerBase coinbase;
        int num = 0;

        if(!Visible)
        {
            return;
        }

        var opedata = PluginMM.coindozer.model.opedata;

        if(opedata != null)
        {
            var coinid = opedata.coin_equip_id;
            num = PluginMM.packageControl.model.GetEquipNumberByID(coinid, false);

            mygui_ext.SetText(FindChild("Item/jbzl/Text", false, true), num.ToString());

            // When the coin has no config row, the error is logged and the icon keeps whatever
            // sprite it had before.
            coinbase = DB.CoinDozerBaseList.Find(x => x.equip_id == coinid);

            if(coinbase != null)
            {
                mygui_ext.SetSprite(FindChild("Item/jbzl", false, true),"images/items/" + coinbase.pic);
            }
            else
            {
                Log.LogError("Need Prodouct !!! coind id :{0} is not found in the DB Data!", coinid);
            }
        }



    }

    protected override void OnClick(string id)
    {
        if(id == "jyzb")
        {
            PluginMM.coindozer.ShowDozerPanel(2);

        }
        else if(id == "get")
        {
            List<EquipItem> list = new List<EquipItem> ();

            int i = 0;
            PackCoinDozer.Equips item;
            EquipItem equip;

            // Each collected entry becomes an EquipItem with its id and count; if the list is
            // null, the reward window opens with no items.
            if(PluginMM.coindozer.model.opegotItems != null)
            {
                while(i < PluginMM.coindozer.model.opegotItems.Count)
                {
                    item = PluginMM.coindozer.model.opegotItems[i];
                    equip = new EquipItem();

                    equip.equip_id = item.equip_id;
                    equip.stack_num = item.equip_num;

                    list.Add(equip);

                    i ++;
                }
            }

            CommonRewardPanel.ShowRewardPanel(Lang.GetString("#SY_VIP_WINTITLE"),list,"",Lang.GetString("#UI_COMMON_OK"), true, null, true);
            
        }
        else if(id.StartsWith("HsItem"))
        {
            // _cur_sender is the clicked item, whose data was set in updateview.
            var data = mygui_ext.GetData(_cur_sender) as PackCoinDozer.ope_coni_dozer_level;

            PluginMM.coindozer.showCardpanel(data);
        }
        else if(id == "jump")
        {
            var opedata = PluginMM.coindozer.model.opedata;
            if(opedata == null)
            {
                Log.LogError("coindozer activity data is empty!");
                return;
            }

            // The shop is opened for the activity's coin equip id.
            ShopUtils.ShowByMoney(opedata.coin_equip_id);
        }else if(id == "help1")
        {
            CommonHelpPanel.ShowHelp(Lang.GetString("#SY_COINDOZER_RULES"), TextAnchor.UpperLeft);
        }

    }
}
