/*
 * Builds a selection list of the goddess's skills and sends the player's pick for one slot back to
 * the skill model. SkillControl creates the panel once, sets its target slot and shows it. Showing
 * the panel rebuilds the list from the model's skill levels and selected skills, and leaves out
 * the skill already in that slot. Each row carries its skill info on its choose button. A click
 * reads that info back and passes the slot and skill id to the model.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.Linq.Expressions;


public class GoddessSkillSelectPanel : mygui2.MyPanel2
{
    private UnityEngine.UI.List m_itemlist;
    /// <summary>
    /// The 1-based slot being filled, compared with each skill's chosen position and sent along
    /// with the pick.
    /// </summary>
    public int pos;
  
	protected override void OnInit()
	{
        m_itemlist = FindChild("list_skill").GetComponent<UnityEngine.UI.List>();
	}

    protected override void OnShow()
    {
       
        updateview();
    }

 

    void updateview() 
    {
        if (Visible) 
       {
           m_itemlist.RemoveAllItems();

           var goddess = PluginMM.goddess.model.skilllist;
           List<GoddessSkillInfo> list = new List<GoddessSkillInfo>();
           foreach (DictionaryEntry item in goddess.skill_levels)
           {
               GoddessSkillInfo info = new GoddessSkillInfo();
               info.skillid = (int)item.Key;
               info.level = (int)item.Value;

               // A skill's position is its index in choosed_skills plus one, so the first selected
               // skill shows as slot 1.
               for (int i = 0; i < goddess.choosed_skills.Count;i++ )
               {
                   if (info.skillid == goddess.choosed_skills[i])
                   {
                       info.choose = true;
                       info.pos = i + 1;
                   }
               }
               info.baseinfo = DB.SkillBaseMap[info.skillid];
               if (info.pos != pos)
               {
                   list.Add(info);
               }

           }
           
            m_itemlist.UpdateItems(list, updateitem);


       }

    }
    void updateitem(GameObject itemgo, GoddessSkillInfo info)
    {
        itemgo.FindChild("text_speed").SetText("lv:" + info.level);
        // The description is looked up by skill id and then by level, so the level must be a key
        // that the detail table holds for that skill.
        itemgo.FindChild("text_intr").SetText(SkillUtils.GetSkillDesc(DB.SkillDetailDict[info.skillid][info.level]));    
        itemgo.FindChild("image").SetSprite("skillpicture/" + info.baseinfo.picture);
        itemgo.FindChild("text_name").SetText(info.baseinfo.title);
         
        if (info.choose == true)
        {
            itemgo.FindChild("text_pos").SetText(Lang.GetString("goddesspos_pos", info.pos));
            
        }
        else 
        {
            itemgo.FindChild("text_pos").SetText("");
        
        }


        // The info is stored on the button so that OnClick can read it back from _cur_sender.
        itemgo.FindChild("btn_choosegodskill").SetData(info);
    }

    protected override void OnClick(string id)
    {

        if (id == "btn_choosegodskill")
        {
            GoddessSkillInfo info = _cur_sender.GetData() as GoddessSkillInfo;
            PluginMM.goddess.model.ChooseGoddessSkill(pos, info.skillid);
        }
        
    }
   
}
class SkillControl : Control
{
    public SkillModel model;
    public GoddessSkillSelectPanel m_godselectpanel;

    public override void OnAppInit()
    {
    }

    public void ShowGodSkillSelectPanel(int pos)
    {
        // The panel is created once and reused, and pos is set before each show because updateview
        // filters on it.
        if (m_godselectpanel == null)
        {
            m_godselectpanel = new GoddessSkillSelectPanel();
        }
        m_godselectpanel.pos = pos;
        ShowPanel(ref m_godselectpanel, true);

    }
    public void HideGodSkillSelectPanel()
    {

        ShowPanel(ref m_godselectpanel, false);
    }

    public int GetMasterLevel() 
    {
        return model.master_level;
    }
}


public class masterskill_pageitem
{
	public PackMasterSkill.master_skill_detail skillinfo;
	public entity.MasterSkill skillbase;
}

public class masterskill_page
{
	public List<masterskill_pageitem> skilllist;

	public string page_name;
	public int typeid;
	public bool is_on;
}
