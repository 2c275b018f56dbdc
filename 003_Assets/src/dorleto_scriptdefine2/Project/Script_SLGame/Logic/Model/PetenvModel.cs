/*
 * Client-side model for pet evolution bars. At app init it registers handlers for the server's
 * pet-evo replies, then keeps the latest bar list the server sent and sends requests to dress,
 * activate or switch tree nodes, strengthen, split and break through cards. Info and item-update
 * replies store bars, raise OnPetenvUpdate and recompute the red flag, while most other replies
 * only show a tip. The red flag is set when any bar has a position a better card could fill, or an
 * unlockable tree node whose materials are in the package, and it is written to the pet panel's
 * left flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using PackPetEvo;
using System.Linq;


public class PetenvModel : Model
{

    /// <summary>
    /// RecvTreeChange calls this to hide the tree, so it must be assigned before that reply
    /// arrives; nothing here sets it.
    /// </summary>
    public PetenvControl control;

    /// <summary>
    /// Null until the first info reply; RecvInfo replaces the whole list and RecvItemUpdate
    /// replaces single entries matched by bar_id.
    /// </summary>
    public List<EvoItemBar> petbarlist;

    /// <summary>
    /// Raised after info, item-update and strengthen replies, each time before the red flag is
    /// recomputed.
    /// </summary>
    public event Action OnPetenvUpdate;
    /// <summary>
    /// Raised only by the breakthrough reply.
    /// </summary>
    public event Action OnPetenvTupResp;



    public override void OnAppInit()
    {
        // Package changes can change whether activation materials suffice in CheckTreeRed, so the
        // red flag is rechecked on every package update.
        PluginMM.packageControl.model.OnPackageUpdate += updateRedFlag;

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_PET_EVO_GET_INFO, RecvInfo, typeof(M2C_PET_EVO_GET_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_PET_EVO_ITEM_UPDATE, RecvItemUpdate, typeof(M2C_PET_EVO_ITEM_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_PET_EVO_JIHUO_NODE, RecvTreeActive, typeof(M2C_PET_EVO_JIHUO_NODE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_PET_EVO_NODE_USE, RecvTreeChange, typeof(M2C_PET_EVO_NODE_USE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_PET_EVO_DRESS, RecvDress, typeof(M2C_PET_EVO_DRESS));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_PET_EVO_STRONG, RecvCardStrong, typeof(M2C_PET_EVO_STRONG));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_PET_EVO_SPLIT, RecvCardSplit, typeof(M2C_PET_EVO_SPLIT));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_PET_EVO_TUPO, RecvCardTupo, typeof(M2C_PET_EVO_TUPO));
    }


    public override void OnRestart()
    {
    }





    #region redflag



    /// <summary>
    /// Stops at the first flagged bar; a null or empty list gives false.
    /// </summary>
    private bool CheckRedFlag()
    {
        bool isredflag = false;
        if (petbarlist != null)
        {
            for (int i = 0; i < petbarlist.Count; i++)
            {
                EvoItemBar bar = petbarlist[i];
                if (!CheckBarRedFlag(bar))
                {
                    isredflag = false;
                }
                else
                {
                    isredflag = true;
                    break;
                }
            }
        }
        return isredflag;
    }

    public bool CheckBarRedFlagByBarid(int barid)
    {
        // Needs the bar list to have been received; the found bar goes through the full per-bar
        // check.
        EvoItemBar bar = petbarlist.Find((x) => { return x.bar_id == barid; });
        return CheckBarRedFlag(bar);
    }


    /// <summary>
    /// posid is 1-based, so posid 3 reads evo_sort_ids[2]; a sort id of 0 marks a position that
    /// never gets a flag.
    /// </summary>
    public bool CheckBarPosRedFlag(EvoItemBar barinfo, int posid, PetEvoBase treeinfo)
    {
        bool isredflag = false;

        //解析位置
        int sortid = treeinfo.evo_sort_ids[posid - 1];
        if (sortid == 0)
            return false;


        //查找装备
        EvoItem equipinfo = barinfo.items.Find((x) =>
        {
            return x.pos == posid;
        });


        //判断相性
        if (equipinfo != null && equipinfo.equip_id != 0)
        {
            // An occupied position compares the equipped card's quality with the sort id; an empty
            // one compares quality 0, so any card that CheckBetterCard accepts over nothing raises
            // the flag.
            EquipBase equipbase = DB.EquipBaseMap[equipinfo.equip_id];
            isredflag = PetenvUtils.CheckBetterCard(sortid, equipbase.quality);
        }
        else
        {
            isredflag = PetenvUtils.CheckBetterCard(sortid, 0);
        }

        return isredflag;
    }


    /// <summary>
    /// A node flags when it is not yet unlocked, its quality is above the best unlocked quality,
    /// all its pre_nodes are unlocked, and the package holds enough of each activation material.
    /// Example: unlocked nodes of quality 1 and 2 give unlockquality 2, so only nodes of quality 3
    /// or more are considered.
    /// </summary>
    public bool CheckTreeRed(EvoItemBar barinfo)
    {
        bool isredflag = false;
        bool canunlock;

        int shapeid;
        int star;
        int num;
        int quality;
        int unlockquality = 0;
        List<int> evos = barinfo.evos;
        List<PetEvoBase> evolist;
        PetEvoBase evoinfo;

        //已解锁的最高品质
        for (int i = 0; i < evos.Count; i++)
        {
            quality = DB.PetEvoBaseMap[evos[i]].quality;
            if (quality > unlockquality)
                unlockquality = quality;
        }

        evolist = DB.PetEvoBaseList.FindAll((x) => { return x.pet_bar_id == barinfo.bar_id; });
        for (int i = 0; i < evolist.Count; i++)
        {
            evoinfo = evolist[i];

            //已解锁的不红点
            if (evos.Contains(evoinfo.id))
                continue;

            // Nodes at or below the best unlocked quality never flag, even if they are still
            // locked.
            if (evoinfo.quality <= unlockquality)
                continue;

            //前置未解锁不红点
            canunlock = true;
            for (int j = 0; j < evoinfo.pre_nodes.Length; j++)
            {
                if (!evos.Contains(evoinfo.pre_nodes[j]))
                {
                    canunlock = false;
                    break;
                }
            }
            if (!canunlock)
                continue;

            //背包中的激活材料是否足够
            for (int j = 0; j < evoinfo.jihuo_equips.Count; j++)
            {
                // Each entry is a pair: index 0 is the equip shape id and index 1 the count
                // needed, compared against the package count.
                ArrayList arr = (ArrayList)evoinfo.jihuo_equips[j];
                shapeid = (int)arr[0];
                star = (int)arr[1];
                num = PluginMM.packageControl.model.GetEquipNumberByID(shapeid, false);
                if (num < star)
                {
                    canunlock = false;
                    break;
                }
            }
            if (!canunlock)
                continue;

            isredflag = true;
            break;
        }


        return isredflag;
    }




    public bool CheckBarRedFlag(EvoItemBar barinfo)
    {
        bool isredflag = false;
        // used_evo is the tree the bar currently uses; all its positions are checked first, and
        // the tree unlock check runs only when no position flagged.
        PetEvoBase treeinfo = DB.PetEvoBaseMap[barinfo.used_evo];
        if (treeinfo != null)
        {
            for (int i = 0; i < treeinfo.evo_sort_ids.Length; i++)
            {
                if (CheckBarPosRedFlag(barinfo, i + 1, treeinfo))
                {
                    isredflag = true;
                    break;
                }
            }
            if (!isredflag)
                isredflag = CheckTreeRed(barinfo);
        }
        else
        {
            Log.LogError("barinfo.used_evo not found:{0}", barinfo.used_evo);
        }
        return isredflag;
    }



    void updateRedFlag()
    {
        // Leaves the panel flag untouched while the equip function is closed or before bars have
        // loaded.
        bool isopen = PluginMM.func_open.IsFuncOpen(FuncOpen.Equip);


        if (!isopen)
        {
            return;
        }

        if (petbarlist == null)
        {
            return;
        }

        bool isredflag = CheckRedFlag();
        if (isredflag)
        {
            PetMainPanel.AddLeftFlags("pet", true);
        }
        else
        {
            PetMainPanel.AddLeftFlags("pet", false);
        }
    }

    #endregion






    #region send
    /// <summary>
    /// Asks for the full bar list; the reply is handled by RecvInfo.
    /// </summary>
    public void SendReq()
    {
        var req = new C2M_PET_EVO_GET_INFO { };
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_PET_EVO_GET_INFO, req);
    }


    void RecvInfo(System.Object obj)
    {

        var resp = obj as M2C_PET_EVO_GET_INFO;

        // The server's list replaces the stored one entirely.
        petbarlist = resp.itembars;
        if (OnPetenvUpdate != null) OnPetenvUpdate();
        updateRedFlag();
    }


    void RecvItemUpdate(System.Object obj)
    {


        var itemlist = obj as M2C_PET_EVO_ITEM_UPDATE;
        int i = 0;
        int j = 0;

        // Stored bars with a matching bar_id are replaced; updated bars with no match in the
        // stored list are dropped. The stored list must already exist.
        for (i = 0; i < itemlist.update_item_bars.Count; i++)
        {
            for (j = 0; j < petbarlist.Count; j++)
            {
                if (petbarlist[j].bar_id == itemlist.update_item_bars[i].bar_id)
                {
                    petbarlist[j] = itemlist.update_item_bars[i];
                }
            }
        }
        if (OnPetenvUpdate != null) OnPetenvUpdate();
        updateRedFlag();
    }


    public void SendDress(int barid, int equipid, int pos)
    {
        var req = new C2M_PET_EVO_DRESS
        {
            bar_id = barid,
            ch_equip_id = equipid,
            pos = pos
        };
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_PET_EVO_DRESS, req);
    }

    /// <summary>
    /// Only shows a tip; stored bars and the red flag are not changed here.
    /// </summary>
    void RecvDress(System.Object obj)
    {
        var resp = obj as M2C_PET_EVO_DRESS;
        BaseMM.notice.ShowTip(Lang.GetString("2325"));

    }



    public void SendTreeActive(int barid, int env_id)
    {
        var req = new C2M_PET_EVO_JIHUO_NODE
        {
            bar_id = barid,
            evo_id = env_id

        };
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_PET_EVO_JIHUO_NODE, req);
    }
    /// <summary>
    /// Only shows a tip; stored bars are not changed here.
    /// </summary>
    void RecvTreeActive(System.Object obj)
    {
        var resp = obj as M2C_PET_EVO_JIHUO_NODE;
        BaseMM.notice.ShowTip(Lang.GetString("2651"));

    }



    public void SendTreeChange(int barid, int envid)
    {
        var req = new C2M_PET_EVO_NODE_USE
        {
            bar_id = barid,
            evo_id = envid,
        };
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_PET_EVO_NODE_USE, req);

    }
    void RecvTreeChange(System.Object obj)
    {
        var resp = obj as M2C_PET_EVO_NODE_USE;
        BaseMM.notice.ShowTip(Lang.GetString("2669"));
        // After the tree switch is confirmed, the tree view is closed through control.
        control.hideTree();
    }


    public void SendCardStrong(int equipid)
    {
        var req = new C2M_PET_EVO_STRONG
        {
            ch_equip_id = equipid,
        };
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_PET_EVO_STRONG, req);
    }
    void RecvCardStrong(System.Object obj)
    {
        var resp = obj as M2C_PET_EVO_STRONG;
        // is_suc picks the success or failure tip; either way listeners are notified and the red
        // flag is recomputed.
        if (resp.is_suc)
        {
            BaseMM.notice.ShowTip(Lang.GetString("2181"));
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString("2185"));
        }
        if (OnPetenvUpdate != null) OnPetenvUpdate();
        updateRedFlag();
    }


    public void SendCardSplit(List<int> equipids, Hashtable daojulist)
    {
        var req = new C2M_PET_EVO_SPLIT
        {
            ch_equip_ids = equipids,
            jihuo_equips = daojulist,
        };
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_PET_EVO_SPLIT, req);

    }
    void RecvCardSplit(System.Object obj)
    {
        var resp = obj as M2C_PET_EVO_SPLIT;
        // The tip text is formatted with the chip count from the reply.
        BaseMM.notice.ShowTip(Lang.GetString("2171", resp.chip_num));
    }


    public void SendCardTupo(int chequipid)
    {
        var req = new C2M_PET_EVO_TUPO
        {
            ch_equip_id = chequipid,
        };
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_PET_EVO_TUPO, req);
    }
    void RecvCardTupo(System.Object obj)
    {
        var resp = obj as M2C_PET_EVO_TUPO;
        // Only notifies subscribers; no tip is shown and the red flag is not recomputed.
        if (OnPetenvTupResp != null) OnPetenvTupResp();
    }




    #endregion


}
