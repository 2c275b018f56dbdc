/*
 * Lists gang members who can be asked for battle help. OnInit requests the gang list and
 * subscribes updateview to the model's list event, and OnTerm removes that subscription.
 * updateview rebuilds the list only while the panel is visible, and OnShow calls it again whenever
 * the panel appears. updateitem fills each row with the member's name, level, fight capacity, main
 * pet and up to two helper pets, and attaches the member to the row's help button. A help click
 * either shows a tip or sends a help request for that member's id.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using mygui2;

public class SlaveHelpPanel : mygui2.MyPanel2
{

    //列表
    private List m_itemlist;

    protected override void OnInit()
    {
        PluginMM.slave.model.SendGetGangList();
        m_itemlist = FindChild("attackList", false).GetComponent<List>();
        PluginMM.slave.model.OnGetGangList += updateview;
    }

    protected override void OnTerm()
    {
        PluginMM.slave.model.OnGetGangList -= updateview;
    }


    protected override void OnShow()
    {
        updateview();
    }

    private void updateitem(GameObject item, entity.GangMember memberinfo)
    {
        mygui_ext.FindChild(item, "txtName", false).SetTextByArgs(memberinfo.nick, memberinfo.level);

        GameObject txt_rank = mygui_ext.FindChild(item, "txt_rank", false);
        txt_rank.GetComponent<ArtText>().text = memberinfo.top_fight_capacity.ToString();

        GameObject btnLookBaseInfo = mygui_ext.FindChild(item, "btnLookBaseInfo", false);

        // A fight_pet_id of 0 means there is no main pet, so the info button is hidden and the pet
        // box is left unchanged.
        if (memberinfo.fight_pet_id != 0)
        {
            PetUIExt.SetPetBoxUI(mygui_ext.FindChild(item, "boyu_yuanzhang", false), memberinfo.fight_pet_id, 0, 0, 0, true);
            btnLookBaseInfo.SetActive(true);
        }
        else
        {
            btnLookBaseInfo.SetActive(false);
        }

        if (memberinfo.heti_pet_ids != null)
        {
            mygui_ext.FindChild(item, "boyu_dizi1", false).SetActive(true);
            mygui_ext.FindChild(item, "boyu_dizi2", false).SetActive(true);

            ArrayList childPets = memberinfo.heti_pet_ids;
            // Slots with no id stay 0, so a list holding only one id shows boyu_dizi1 and hides
            // boyu_dizi2.
            int[] petIds = new int[2];

            for (int i = 0; i < childPets.Count; i++)
            {
                petIds[i] = (int)childPets[i];
            }

            if (petIds[0] != 0)
            {
                PetUIExt.SetPetBoxUI(mygui_ext.FindChild(item, "boyu_dizi1", false), petIds[0], 0, 1, 0, true);
            }
            else
            {
                mygui_ext.FindChild(item, "boyu_dizi1", false).SetActive(false);
            }

            if (petIds[1] != 0)
            {
                PetUIExt.SetPetBoxUI(mygui_ext.FindChild(item, "boyu_dizi2", false), petIds[1], 0, 2, 0, true);
            }
            else
            {
                mygui_ext.FindChild(item, "boyu_dizi2", false).SetActive(false);
            }
        }
        else
        {
            mygui_ext.FindChild(item, "boyu_dizi1", false).SetActive(false);
            mygui_ext.FindChild(item, "boyu_dizi2", false).SetActive(false);
        }

        GameObject btnHelpBattle = mygui_ext.FindChild(item, "btnHelpBattle", false);
        mygui_ext.SetData(btnHelpBattle, memberinfo);

        GameObject title = mygui_ext.FindChild(item, "title", false);
        // The title key is built from the slave type, so type 1 reads "slave_help_level_title_1".
        title.SetTextByArgs(Lang.GetString("slave_help_level_title_" + memberinfo.slave_type));
    }

    private void updateview()
    {
        // A hidden panel skips the rebuild because OnShow redraws the list when the panel is
        // shown.
        if (Visible)
        {
            m_itemlist.RemoveAllItems(false);
            m_itemlist.UpdateItems(PluginMM.slave.model.GangList, this.updateitem);
        }
    }

    protected override void OnClick(string id)
    {
        if (id != "btnHelpBattle")
        {
            return;
        }

        // This member was attached to the button by SetData in updateitem.
        entity.GangMember memberinfo = mygui_ext.GetData(_cur_sender) as entity.GangMember;

        // Members of slave_type 2 get a tip instead of a help request.
        if (memberinfo.slave_type == 2)
        {
            BaseMM.notice.ShowTip(Lang.GetString("slave_help_level_tip"), false, false);
            return;
        }

        PluginMM.slave.model.SendGetHelp(memberinfo.id);
    }
}
