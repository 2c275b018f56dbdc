/*
 * Lets the player rename the gang. OnShow writes a cost tip that depends on stock: if the package
 * holds equipment 21010437, the tip names that item with "x1"; otherwise it shows that equipment's
 * coin price. On "ok", the typed name goes to the gang model and the panel hides. Empty input
 * raises a notice and leaves the panel open. "close" and "iknow" only hide it.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class GangChangeNamePanel : mygui2.MyPanel2
{


    GameObject m_titleGo;
    GameObject m_tip;
    InputField m_text_input;



    protected override void OnInit()
    {
        m_titleGo = base.FindChild("title", false);
        m_tip = base.FindChild("Image Panel BG/icon/Image/tip_lable", false);
        m_text_input = base.FindChild<InputField>("Image Text Board/new_name", false);
      

    }
    protected override void OnShow()
    {
        entity.EquipBase equipbase = DB.EquipBaseMap[21010437];
        int itemnum = PluginMM.packageControl.model.GetEquipNumberByID(21010437);
        // Owning at least one item selects the item-cost wording. With zero, the tip falls back to
        // the price from equipControl.
        if (itemnum>0)
        {
            m_tip.GetComponent<Text>().text = Lang.GetString("#str163367", equipbase.title + "x1");
        }
        else
        {
            int need_coin = PluginMM.equipControl.model.GetEquipPrice(21010437);
            m_tip.GetComponent<Text>().text = Lang.GetString("#str163367", "xï¼š" + need_coin);
        }
        
       
    }

    protected override void OnClick(string id)
    {
        string name;
        bool isnull;
        if (id == "close")
        {
            base.Hide();
        }
        else if (id == "ok")
        {
            name = m_text_input.text;
            // Only null or empty text is rejected, so a name made only of spaces still gets
            // through.
            isnull = String.IsNullOrEmpty(name);

            if(isnull)
            {
                BaseMM.notice.ShowTip(Lang.GetString("#str163464"), false);
                return;
            }
            // The request is sent and the panel hides straight away; nothing here waits for the
            // server's answer.
            PluginMM.gang.model.SendChangeName(name);

            base.Hide();
        }
        else if (id == "iknow")
        {
            base.Hide();
        }
    }


   
}
