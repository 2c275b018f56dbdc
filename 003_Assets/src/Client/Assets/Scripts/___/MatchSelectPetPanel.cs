/*
 * Builds the pet selection panel for a match room and sends the player's choice. When the panel is
 * shown, updateview lists the player's eligible pets, then either shows the other side's pet or a
 * set of sort-condition toggles, and finally refreshes the reward preview. The preview and the
 * confirm button both read the current list selection and the toggles. If otherpet is null the
 * panel sends a put request with the chosen conditions, otherwise it sends a match against that
 * pet. selectRoominfo must be assigned before the panel is shown, because every refresh reads it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

public class MatchSelectPetPanel : MyPanel2
{

    /// <summary>
    /// Room the selection is made for; its role_petid, pet_id, conditions bitmask, chosed_equipid
    /// and room_id are all read here.
    /// </summary>
    public MatchRoom selectRoominfo;
    /// <summary>
    /// When set, the player is answering another side's pet: the list is filtered by its sort_ids
    /// and the confirm button sends a match instead of a put.
    /// </summary>
    public PackMatchEgg.OtherMatchPet otherpet;

    /// <summary>
    /// Base data of the other side's pet, filled in updateview and later read by udpateRewardList,
    /// so the view must be built before rewards are computed.
    /// </summary>
    PetBase m_otherpetInfo;

    List m_mypetlist;
    List m_conditionList;
    GameObject m_getboxGo;
    List m_rewardlist;
    GameObject m_emptytxtGo;
    GameObject m_otherBogGo;


    GameObject m_otherPetItemGo;


    /// <summary>
    /// Resolves the child widgets once; later methods assume these paths exist under the panel.
    /// </summary>
    protected override void OnInit()
    {
        m_mypetlist = FindChild("Panel_PetList/pet_list").GetComponent<List>();
        m_otherBogGo = FindChild("Match_Other_Bg");
        m_conditionList = m_otherBogGo.FindChild("Match_Other_List").GetComponent<List>();
        m_otherPetItemGo = m_otherBogGo.FindChild("Hand_Pet_Item");
        m_getboxGo = FindChild("RewardPanel");
        m_rewardlist = m_getboxGo.FindChild("reward_box_list").GetComponent<List>();
        m_emptytxtGo = FindChild("Panel_Empty/txt_empty");
    }

    protected override void OnShow()
    {
        updateview();
    }

    /// <summary>
    /// Row callback for the pet list; storing the info as item data lets SelectItemByData and
    /// GetFirstSelectedData find it again.
    /// </summary>
    void updateLeftpet(GameObject item, MatchSelectPetInfo info)
    {
        item.SetData(info);
        udpatePetItem(item, info.chpetinfo, info.petbaseinfo);
    }

    /// <summary>
    /// A null chinfo means only base data is known, as for the other side's pet, so the icon is
    /// drawn from the base id alone.
    /// </summary>
    void udpatePetItem(GameObject item, ChPet chinfo, PetBase baseinfo)
    {
        bool exhibition = chinfo == null;
        if (exhibition)
        {
            PetUIExt.SetPetBoxUI(item.FindChild("Item_Icon_Box"), baseinfo.id, 0, -1);
        }
        else
        {
            PetUIExt.SetPetBoxUI(item.FindChild("Item_Icon_Box"), chinfo, false, false);
        }

        GameObject petbgGo = item.FindChild("Pet_Info_Bg");
        GameObject namebg = petbgGo.FindChild("Pet_Name_Bg");

        namebg.SetText(PetUtils.GetPetNick(baseinfo.nick, chinfo));
        PetUIExt.SetPetNickByQuality(namebg, baseinfo.quality);
        petbgGo.FindChild("Pet_SortName").SetText(PetUtils.GetPetSortName(baseinfo.sort_id));

        //基础数据
        petbgGo.FindChild("Pet_Atti_Txt").SetTextByArgs(baseinfo.aptitude);
    }

    /// <summary>
    /// Skips work while hidden; OnShow calls it again once the panel becomes visible.
    /// </summary>
    void updateview()
    {
        if (!Visible)
        {
            return;
        }

        //宠物列表
        m_mypetlist.RemoveAllItems();

        //条件列表
        m_conditionList.RemoveAllItems();

        List<MatchSelectPetInfo> oklist = PluginMM.matchegg.model.ok_petlist;

        // A copy is filled so the model's list is never modified by the additions below.
        List<MatchSelectPetInfo> templist = new List<MatchSelectPetInfo>();
        for (int i = 0; i < oklist.Count; i++)
        {
            templist.Add(oklist[i]);
        }

        //公开的
        if (otherpet != null)
        {
            List<int> sendsortids = otherpet.match_pet.sort_ids;
            // An empty sort_ids list leaves every eligible pet selectable.
            if (sendsortids.Count > 0)
            {
                templist = new List<MatchSelectPetInfo>();
                for (int i = 0; i < oklist.Count; i++)
                {
                    if (sendsortids.Contains(oklist[i].petbaseinfo.sort_id))
                    {
                        templist.Add(oklist[i]);
                    }
                }
            }
        }

        MatchSelectPetInfo otherinfo = null;
        // A non-zero role_petid means the room already holds a pet, so it is added to the list and
        // preselected in place of the first entry.
        if (selectRoominfo.role_petid != 0)
        {
            Log.LogInfo("选择宠物：：" + "为空");
            otherinfo = new MatchSelectPetInfo();
            otherinfo.petbaseinfo = DB.PetBaseMap[selectRoominfo.pet_id];
            otherinfo.chpetinfo = PluginMM.pet.model.GetPet(selectRoominfo.role_petid);
            templist.Add(otherinfo);
        }

        if (templist.Count <= 0)
        {
            mygui_ext.SetText(m_emptytxtGo, Lang.GetString("Match_Select_Pet_ErrTip1"));
        }
        else
        {
            m_mypetlist.UpdateItems(templist, updateLeftpet);
            mygui_ext.SetText(m_emptytxtGo, "");

            if (otherinfo != null)
            {
                m_mypetlist.SelectItemByData(otherinfo);
            }
            else
            {
                m_mypetlist.SelectItemByData(templist[0]);
            }
            m_mypetlist.MoveToFirstSelectedItem();
        }

        if (otherpet != null)
        {
            m_otherPetItemGo.SetActive(true);

            m_otherpetInfo = DB.PetBaseMap[otherpet.match_pet.pet_id];
            udpatePetItem(m_otherPetItemGo, null, m_otherpetInfo);
        }
        else
        {
            m_otherPetItemGo.SetActive(false);

            // Creates toggles for sort ids 3 to 6 only. Each item is named "item" plus its id, and
            // GetSelectSortids parses that name back. Each toggle is on when its bit is set in the
            // conditions mask. For example, conditions = 40 (bits 3 and 5) turns on item3 and
            // item5.
            for (int i = 3; i <= 6; i++)
            {
                GameObject newitemgo = m_conditionList.AddItem();

                newitemgo.name = "item" + i;

                newitemgo.FindChild("Pet_SortImg").SetSprite("Panel_Spirit_" + i);

                newitemgo.FindChild("Pet_SortName").SetText(Lang.GetString("Pet_Sort_Name" + i));

                newitemgo.GetComponent<Toggle>().isOn = false;
                if (((selectRoominfo.conditions >> i) & 1) > 0)
                {
                    newitemgo.GetComponent<Toggle>().isOn = true;
                }
            }
        }

        //奖品列表
        udpateRewardList();
    }

    /// <summary>
    /// Rebuilds the reward preview from the selected pet and either the chosen conditions or the
    /// other side's pet. It is called after updateview and on every selection or toggle change.
    /// </summary>
    void udpateRewardList()
    {
        //奖品列表
        MatchSelectPetInfo myinfo = m_mypetlist.GetFirstSelectedData() as MatchSelectPetInfo;
        m_rewardlist.RemoveAllItems();

        List<MatchRewardInfo> rewardlist = new List<MatchRewardInfo>();
        List<int> sortids = GetSelectSortids();

        //我方精灵没有选择时
        if (myinfo == null)
        {
            mygui_ext.SetText(m_getboxGo.FindChild("Panel_txt"), Lang.GetString("Match_Select_Pet_ErrTip5"));
        }
        else if (otherpet == null)
        {
            // With no toggle on there is nothing to match against, so only the hint text is shown.
            if (sortids.Count == 0)
            {
                //初始精灵没有选条件
                mygui_ext.SetText(m_getboxGo.FindChild("Panel_txt"), Lang.GetString("Match_Select_Pet_ErrTip2"));
            }
            else
            {
                mygui_ext.SetText(m_getboxGo.FindChild("Panel_txt"), Lang.GetString("Match_Select_Pet_ErrTip4"));

                for (int i = 0; i < sortids.Count; i++)
                {
                    // Rewards are requested once per chosen sort id and appended, so three
                    // selected conditions produce three lookups.
                    List<MatchRewardInfo> res = PluginMM.matchegg.model.GetSpiritItemlist(rewardlist, myinfo.petbaseinfo.sort_id, sortids[i], selectRoominfo.chosed_equipid);
                    rewardlist.AddRange(res);
                }
            }
        }
        else
        {
            mygui_ext.SetText(m_getboxGo.FindChild("Panel_txt"), Lang.GetString("Match_Select_Pet_ErrTip4"));

            //对方精灵为条件
            List<MatchRewardInfo> res = PluginMM.matchegg.model.GetSpiritItemlist(rewardlist, myinfo.petbaseinfo.sort_id, m_otherpetInfo.sort_id, selectRoominfo.chosed_equipid);
            rewardlist.AddRange(res);
        }

        Log.LogInfo("奖品列表：：{0}", StringUtils2.GetListStr(rewardlist));

        // Orders the preview by descending probability.
        rewardlist.Sort(sortRewardItems);

        for (int i = 0; i < rewardlist.Count; i++)
        {
            GameObject newitemgo = m_rewardlist.AddItem();

            EquipBase equipbase = DB.EquipBaseMap[rewardlist[i].equip_id];

            equip_ext.SetEquipBoxUI(newitemgo, rewardlist[i].equip_id, 1);
        }
    }


    /// <summary>
    /// Comparison for Sort: a higher probability returns -1 and comes first. For example, 0.5
    /// against 0.2 gives -1, so the 0.5 item is listed before the 0.2 item.
    /// </summary>
    int sortRewardItems(MatchRewardInfo itema, MatchRewardInfo itemb)
    {
        if (itema.probility == itemb.probility)
        {
            return 0;
        }
        else
        {
            if (itema.probility > itemb.probility)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
    }



    /// <summary>
    /// Changing the pet selection and changing a condition toggle both only alter the reward
    /// preview.
    /// </summary>
    protected override void OnChange(string id)
    {
        if (id == "match_pet")
        {
            udpateRewardList();
        }
        else if (id == "match_condition")
        {
            udpateRewardList();
        }
    }

    /// <summary>
    /// Collects the sort ids of toggles that are active and on, taking the number that follows
    /// "item" in each child's name, so "item5" yields 5.
    /// </summary>
    List<int> GetSelectSortids()
    {
        List<int> sortids = new List<int>();

        Transform root = m_conditionList.gameObject.transform;

        for (int i = 0; i < root.childCount; i++)
        {
            Transform temptransform = root.GetChild(i);
            if (UnityEngine.ugui_ext.IsActive(temptransform) && temptransform.GetComponent<Toggle>().isOn)
            {
                int sortid = StringUtils2.SplitInt(temptransform.name, "item");
                sortids.Add(sortid);
            }
        }
        return sortids;
    }


    /// <summary>
    /// Confirm button. A pet must be selected, and when no other pet is given at least one
    /// condition must be chosen. Each check shows a tip and stops before anything is sent.
    /// </summary>
    protected override void OnClick(string id)
    {
        if (id == "btn_ok")
        {
            //选择精灵
            List<int> sortids = GetSelectSortids();
            MatchSelectPetInfo selectInfo = m_mypetlist.GetFirstSelectedData() as MatchSelectPetInfo;

            if (selectInfo == null)
            {
                BaseMM.notice.ShowTip(Lang.GetString("Match_Select_Pet_ErrTip3"));
                return;
            }


            if (otherpet == null)
            {
                if (sortids.Count <= 0)
                {
                    BaseMM.notice.ShowTip(Lang.GetString("Match_Select_Pet_ErrTip2"));
                    return;
                }

                // Offers the selected pet into the room with the chosen sort conditions.
                PluginMM.matchegg.model.SendPut(selectRoominfo.room_id,
                    selectInfo.chpetinfo.id,
                    sortids,
                    selectRoominfo.chosed_equipid,
                    selectRoominfo.role_petid);
            }
            else
            {
                // Answers the other side's pet, identified by its owner's id and that owner's pet
                // id.
                PluginMM.matchegg.model.SendMatch(otherpet.other_cid,
                    otherpet.match_pet.role_petid,
                    selectInfo.chpetinfo.id,
                    selectRoominfo.room_id,
                    selectRoominfo.chosed_equipid);
            }

        }
    }
}
