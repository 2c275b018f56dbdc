/*
 * Keeps the player's wing state on the client. At app init it registers handlers for four server
 * replies, and its request methods send base-info, activate, merge and switch-figure messages. The
 * base-info reply rebuilds RoleWingInfo and figure_list, then recomputes the "NEWWING" left flag.
 * That flag is also recomputed on package updates, function-open changes and role level-ups.
 * Listeners hear of changes through OnWingUpdate and OnWingMerge. ChangeAppearResp writes into
 * RoleWingInfo, so a base-info reply must have arrived before it.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using PackWing;

using entity;
using System.Text;

public class WingModel : Model
{
    public WingControl control;
    public Action OnWingUpdate;
    public Action OnWingMerge;
    public ChWing RoleWingInfo;
    /// <summary>
    /// Owned figures from the latest base-info reply. The same list object becomes
    /// RoleWingInfo.all_figures, so the exp_figures keys end up appended to it as well.
    /// </summary>
    public List<int> figure_list = new List<int>();

    public override void OnAppInit()
    {
        // These subscriptions make updateNotify recompute the flag whenever packages, opened
        // functions or the role level change.
        PluginMM.packageControl.model.OnPackageUpdate += updateNotify;
        PluginMM.func_open.model.OpenChangeEvent += updateNotify;

        //wing packet bind res funciton
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_WING_GET_BASE_INFO, GetRoleWingInfoResp, typeof(PackWing.M2C_WING_GET_BASE_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_WING_ACTIVE, WearWingResp, typeof(PackWing.M2C_WING_ACTIVE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_WING_MERGE,MergeResp, typeof(PackWing.M2C_WING_MERGE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_WING_SWITH_FIGURE,ChangeAppearResp, typeof(PackWing.M2C_WING_SWITH_FIGURE));
        PluginMM.role.model.RoleLevelUpEvent += updateNotify;        
    }

    public override void OnRestart()
    {
        figure_list.Clear();
    }

    public bool HasWing()
    {
        // A wing counts as owned only once base info has arrived and its quality is nonzero.
        bool bReturn = false;
            
        if(RoleWingInfo != null)
        {
            bool rolehWing = RoleWingInfo.quality != 0;
            if(rolehWing)
            {
                bReturn = true;
            }

        }

        return bReturn;
    }
    public int getWingExpTime(int figuireid,ulong gcid = 0)
    {
        // Reads the wing from other_role's model by gcid, not from RoleWingInfo.
        ChWing wingdata = PluginMM.other_role.model.GetWing(gcid);

        if(wingdata == null)
        {
            return 0;
        }

        int exptime;
        try
        {
            // Any exception here gives 0, for example a null exp_figures or a value that cannot be
            // converted.
            exptime = System.Convert.ToInt32(wingdata.exp_figures[figuireid]);
        }
        catch (Exception)
        {
            exptime = 0;
        }

        return exptime;
    }

    void updateNotify()
    {
        // The flag is cleared when function 8 is closed, no base info has arrived, or the wing
        // quality is 0.
        if (!PluginMM.func_open.IsFuncOpen(8) || RoleWingInfo == null || RoleWingInfo.quality == 0)
        {
            AvatarLogic.AddLeftFlags("NEWWING", false);
            return;
        }

        List<ChItemPackage> typepacklist1 = PluginMM.packageControl.model.GetItemList(101);
        // A null list returns early and leaves the flag as it was.
        if (typepacklist1 == null)
        {
            return;
        }
        // Any item in package type 101 raises the flag without checking package 2.
        if (typepacklist1.Count > 0)
        {
            AvatarLogic.AddLeftFlags("NEWWING", true);
            return;
        }

        List<ChItemPackage> typepacklist2 = PluginMM.packageControl.model.GetItemList(2);
        if (typepacklist2 == null)
        {
            return;
        }
        for (int i = 0; i < typepacklist2.Count; i++)
        {
            int equiped = typepacklist2[i].equip_id;
            EquipBase eb = DB.EquipBaseMap[equiped];
            // The equip lookup above runs before this check, so empty stacks are still looked up
            // before being skipped.
            if (typepacklist2[i].stack_num == 0)
            {
                continue;
            }
            if (eb.equip_sort_id == 2102)
            {
                AvatarLogic.AddLeftFlags("NEWWING", true);
                return;
            }
        }

        // Reached only when neither package holds a qualifying item.
        AvatarLogic.AddLeftFlags("NEWWING", false);
    }
    #region        //golden wing get base info
    //step1. send get role info
    public void GetRoleWingInfoReq()
    {
        PackWing.C2M_WING_GET_BASE_INFO sendinfo = new PackWing.C2M_WING_GET_BASE_INFO(); 
	  	PluginApp.network.SendProbuf(OpCodes_C2S.C2M_WING_GET_BASE_INFO, sendinfo);
        
    }

    //step2. get wing callback
    private void GetRoleWingInfoResp(object obj)
    {
        PackWing.M2C_WING_GET_BASE_INFO resp = obj as PackWing.M2C_WING_GET_BASE_INFO;

        // Each reply replaces the cached wing with a new object. The lists are rebuilt after the
        // field copy.
        RoleWingInfo = new ChWing();
        ConvertUtils.CopyProbufFields<PackWing.M2C_WING_GET_BASE_INFO, ChWing>(resp, RoleWingInfo);
        figure_list.Clear();
        RoleWingInfo.figure_list = new List<int>();
        for (int i = 0; i < resp.figure_list.Count; i++)
        {
            figure_list.Add((int)resp.figure_list[i]);
            RoleWingInfo.figure_list.Add((int)resp.figure_list[i]);
        }
        // all_figures aliases figure_list, while RoleWingInfo.figure_list is a separate copy. If
        // owned figures are [1,2] and exp_figures has key 5, all_figures becomes [1,2,5] and
        // RoleWingInfo.figure_list stays [1,2].
        RoleWingInfo.all_figures = figure_list;
        RoleWingInfo.exp_figures = resp.exp_figures;
        if (RoleWingInfo.exp_figures != null) {
            int figure;
            foreach (System.Collections.DictionaryEntry de in RoleWingInfo.exp_figures) {
                figure = (int)(de.Key);
                RoleWingInfo.all_figures.Add(figure);
            }
        }

        // The flag is recomputed before listeners run, so they see the new state.
        updateNotify();
        if (OnWingUpdate != null) OnWingUpdate();
    }
    #endregion


    #region     //wing wear item to player 

    //step 1 ,send req
    public void WearWingReq(int ch_itemid)
    {
        PackWing.C2M_WING_ACTIVE sendinfo = new PackWing.C2M_WING_ACTIVE()
        {
            ch_equip_id = (uint)ch_itemid, 
        };
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_WING_ACTIVE, sendinfo);
    }

    //step 2 ,resq
    private void WearWingResp(object obj)
    {
        // This reply only shows a tip and clears the tip bar wing. Updated wing data comes only
        // from a base-info reply.
        BaseMM.notice.ShowTip(Lang.GetString("wing_wearsuccessed"));
        PackWing.M2C_WING_ACTIVE resp = obj as PackWing.M2C_WING_ACTIVE;
        PluginMM.mainui.right_tipbar.clearWing();
    }

    #endregion

   

    #region   //wing merge
    //1 send
    public void MergeReq(int chitemid, int num)
    {
        PackWing.C2M_WING_MERGE sendinfo = new PackWing.C2M_WING_MERGE()
        {
            ch_equip_id = (uint)chitemid,
            equip_num = num,
        };
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_WING_MERGE, sendinfo);
    }

    //2
    private void MergeResp(object obj)
    {
        // RoleWingInfo is not changed here. Only the tip and OnWingMerge fire.
        BaseMM.notice.ShowTip(Lang.GetString("wing_mergesuccessed"));
        PackWing.M2C_WING_MERGE resp = obj as PackWing.M2C_WING_MERGE;
        if (OnWingMerge != null) OnWingMerge();
    }
    #endregion

    public void ChangeAppearReq(int figureid,bool showflag = true)
    {
        PackWing.C2M_WING_SWITH_FIGURE sendinfo = new PackWing.C2M_WING_SWITH_FIGURE() {
            figure = (uint)figureid,
            is_show = showflag,
        };
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_WING_SWITH_FIGURE, sendinfo);
    }

    private void ChangeAppearResp(object obj)
    {
        PackWing.M2C_WING_SWITH_FIGURE resp = obj as PackWing.M2C_WING_SWITH_FIGURE;
        // This reply updates only the displayed figure and its visibility on the cached wing.
        RoleWingInfo.figure = (int)resp.figure;
        RoleWingInfo.is_show = resp.is_show;

        if (OnWingUpdate == null)
        {
            return;
        }

        OnWingUpdate();
    }
}
