/*
 * Answers lookup and status queries over the player's goddess data: owned goddesses
 * (roleGodessList), makeup goddesses (makeupGoddessList) and temples (templeList), all lists
 * shared by every method here. Most queries scan one of these lists linearly and return the first
 * match or null. GetRoleGodInfo picks between local data and another role's list fetched from the
 * other_role model. updateTaoHaoNotify rewrites per-entry red flags and the panel's "RightGoddess"
 * flag from package counts and makeup requirements in DB.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using entity;





public partial class GoddessModel : Model
{

    /// <summary>
    /// 根据角色女神id获取
    /// </summary>
    /// <param name="godroleid"></param>
    /// <returns></returns>

    public ChGoddessInfo GetRoleGodInfo(int godroleid, ulong gcid)
    {

        List<ChGoddessInfo> tmp_list;
        //得到哪个角色的信息
        if (gcid == PluginMM.role.model.mr_gcid)
        {
            return GetGodInfoByid(godroleid);  //给角色列表里的详细信息
        }

        //从服务器返回来的列表里查询
        tmp_list = PluginMM.other_role.model.GetRoleGoddessList(gcid);

        ChGoddessInfo roleinfo;


        if (tmp_list == null)
            return null;

        //找到对应的list
        roleinfo = tmp_list.Find(dao =>
        {
            // Matches on instance id, not on goddess type id. Find returns the first match or
            // null.
            if (dao.id == godroleid)
            {
                return true;
            }
            return false;
        });


        return roleinfo;




    }

    /// <summary>
    /// 判断是否能开神庙
    /// </summary>
    /// <returns></returns>
    public bool haveGoodTemp()
    {


        bool isfind = false;
        // The result is true as soon as any temple with a temple_id other than 101 exists. An
        // empty list gives false.
        for (int i = 0; i < templeList.Count; i++)
        {
            if (templeList[i].temple_id == 101)  //不能有暗神庙
                continue;

            isfind = true;
            break;

        }

        return isfind ;

       
    }

    /// <summary>
    /// 是否拥有女神
    /// </summary>
    /// <returns></returns>
    public bool HasGoddess()
    {

        return roleGodessList.Count > 0;
 
    }

    /// <summary>
    /// 根据女神id 获取女神的套皮goddessid
    /// </summary>
    /// <param name="goddessid"></param>
    /// <returns></returns>
    public ChTaoHaoInfo GetGoddessMakeupinfo(int goddessid)
    {
        
        // Matches on baseinfo.id, the goddess type id, so the first makeup entry of that type is
        // returned, or null.
        ChTaoHaoInfo taohaoinfo = makeupGoddessList.Find(dap =>
         {

             if (dap.baseinfo.id == goddessid)
             {
                 return true;
             }

             return false;



         });

        return taohaoinfo;

    }

    /// <summary>
    /// 是否拥有某个女神
    /// </summary>
    /// <param name="goddessid"></param>
    /// <returns></returns>
    public bool HaveGoddess(int goddessid) {
        bool ishave = false;
        // Ownership is checked by type id (baseinfo.id), so any owned instance of that type
        // counts.
        ChGoddessInfo info = roleGodessList.Find(daq =>
        {
            if (daq.baseinfo.id == goddessid)
                return true;
            return false;
        });

        if (info != null)
        {
            ishave = true;
        }
        else
            ishave = false;
 

        return ishave ;


    
    
    
    }
    /// <summary>
    /// 通过神庙id查找神庙信息
    /// </summary>
    /// <param name="tmepid"></param>
    /// <returns></returns>
    public ChTempInfo GetTempById(int tmepid)
    {

        ChTempInfo info = null;
     
            for (int i = 0; i < templeList.Count; i++)
            {
                // Compares the temple's own id, not temple_id or placeid.
                if (templeList[i].id == tmepid)  //给具体的id
                {
                    info = templeList[i];
                    break;
                }

            } 

        return info;

 

    }


/// <summary>
/// 得到开神庙位子的神庙（只支持开两个孔的神庙开四个孔的时候,占据一个女神忍耐）
/// </summary>
/// <param name="srcinfo"></param>
/// <returns></returns>

public List<ChTempInfo> GetCanOpenHoleTempNum(ChTempInfo srcinfo)
{

    List<ChTempInfo> opentemlist;
    opentemlist = new List<ChTempInfo>();
    // Keeps temples still at level 0 that share srcinfo's idtop and have a larger id. For example,
    // with srcinfo id 3 and idtop 1, level-0 temples id 4 (placeid 7) and id 5 (placeid 2) in
    // group 1 are kept.
    opentemlist = templeList.FindAll
        (dar =>
           {
               if (dar.level == 0)
               {
                   if ((dar.id > srcinfo.id) && (dar.idtop == srcinfo.idtop))
                   {
                       return true;
                   }
               }

               return false;
           }
        );


    // Sorts ascending by placeid, so the example above returns id 5 before id 4. List.Sort is not
    // stable, so equal placeids may come back in any order.
    opentemlist.Sort((x, y) =>
        {
            if (x.placeid < y.placeid)
                return -1;
            else if (x.placeid == y.placeid)
                return 0;
            else if (x.placeid > y.placeid)
                return 1;

            return 0;

        }
    );
    return opentemlist;

}





    /// <summary>
    /// 神庙信息
    /// </summary>
    /// <param name="placeid"></param>
    /// <returns></returns>
    public ChTempInfo GetTempleInfoByPlace(int placeid) {

       

        ChTempInfo info = null;
      
            for (int i = 0; i < templeList.Count; i++)
            {
                // Returns the first temple in list order at that place, or null if no temple is
                // there.
                bool eq = templeList[i].placeid == placeid;
                if (eq)
                {
                    info = templeList[i];
                    break;
                }
            }  
        return info;

    }
    /// <summary>
    /// 女神仓库信息
    /// </summary>
    /// <param name="chgodid"></param>
    /// <returns></returns>
    public ChGoddessInfo GetGodInfoByid(int chgodid) {


        ChGoddessInfo info = null;   //野的信息



          for (int i = 0; i < roleGodessList.Count; i++)
            {
                // Instance-id lookup used by GetRoleGodInfo for the local role; null when not
                // owned.
                bool eq = roleGodessList[i].id == chgodid;
                if (eq)
                {
                    info = roleGodessList[i];
                    break;
                }
            }
  
        return info;


    }


    /// <summary>
    /// 根据女神类型id 获取 该id的女神信息 （可能一种女神带有多个）
    /// </summary>
    /// <param name="goddness_base_id"></param>
    /// <returns></returns>
    public List<ChGoddessInfo> GetGodInfoByBaseId(int goddness_base_id)
    {
        // Always returns a new list, empty when no owned goddess has this type id, so callers need
        // not check for null.
        List<ChGoddessInfo> godlist = new List<ChGoddessInfo>();
        for (int i = 0; i < roleGodessList.Count; i++)
        {
            bool eq = roleGodessList[i].baseinfo.id == goddness_base_id;
            if (eq)
            {
                godlist.Add( roleGodessList[i]);

            }
        }

        return godlist;

    }

    /// <summary>
    /// 做某神像消耗的具体材料数量
    /// </summary>
    /// <param name="godinfo"></param>
    /// <returns></returns>
    public int GetGodMaterialNum(ChGoddessInfo godinfo) {
        

        EquipBase godequip;

        // Candidates are counted by goddess_id, the value godinfo itself carries.
        int materialid= godinfo.goddess_id;


        int needmaterialnum=0;


        for (int i=0;i< roleGodessList.Count;i++)
        {
            ChGoddessInfo equipinfo = roleGodessList[i];
            // Only goddesses placed nowhere count. A candidate must also share godinfo's
            // goddess_id, must not be the followed goddess, must be at level 0 and must not be
            // godinfo itself.
            if (equipinfo.placeid != GoddessPlace.NullPlace)
                continue;
            
            //放神碎片id
            if (equipinfo.goddess_id != materialid)
                continue;

            if (equipinfo.id == follow_god_id)  //这个女伴本身跟随不算
                continue;

            if (equipinfo.level != 0)  //女伴必须是没有升级的
                continue;

            if (equipinfo.id == godinfo.id)
                continue;

            // Each qualifying candidate adds the same need_chip_num, read from godinfo's
            // jj_chip_equip_id. For example, two candidates and need_chip_num 10 give 20. With no
            // candidates the lookup never runs and 0 is returned.
            godequip = DB.EquipBaseMap[godinfo.baseinfo.jj_chip_equip_id];

            needmaterialnum = needmaterialnum+godequip.need_chip_num;




        
        
        }

        return needmaterialnum;

    }

    /// <summary>
    /// 获取多余的女神 （可以用来升级的）
    /// </summary>
    public List<ChGoddessInfo> getFreeGodList() {

        List<ChGoddessInfo> freelist = new List<ChGoddessInfo>();
        for (int i = 0; i < roleGodessList.Count; i++)
        {
            ChGoddessInfo info = roleGodessList[i];

            // Unplaced goddesses (NullPlace) are the spare ones. The same placement test filters
            // candidates in GetGodMaterialNum.
            if (info.placeid == GoddessPlace.NullPlace)
            {
                freelist.Add(info);
            }
        
        }

        return freelist;

    }

    /// <summary>
    /// 神庙总战力
    /// </summary>
    public int GetTemplateGodPower() {


        // Returns the role's stored goddess_fc value instead of summing temples here.
        return PluginMM.role.model.role.goddess_fc;
    }

    /// <summary>
    /// 有没有对应的召唤兽
    /// </summary>
    /// <param name="placeid"></param>
    /// <returns></returns>
    public bool havePet(int placeid)
    {

        // Uses the local role's gcid and passes false to the pet model, then delegates the place
        // check to the overload.
        List<ChPet> pet_list = PluginMM.pet.model.GetHetiAndFightCPet(PluginMM.role.model.role.gcid, false);

        return havePet(pet_list, placeid);

    }




    /// <summary>
    /// 对应得召唤兽
    /// </summary>
    /// <param name="petarr"></param>
    /// <param name="placeid"></param>
    /// <returns></returns>
    public bool havePet(List<ChPet> petarr,int placeid) {

        // Place ids 2, 3 and 4 map to list indexes 0, 1 and 2. A place is true only when the list
        // is long enough and that slot is non-null. For example, place 3 with a one-pet list gives
        // false. Every other place id gives false.
        if (2 == placeid)
        {
            if (petarr.Count >= 1)
                return (petarr[0] != null);
            else
                return false;
        }
        else if (3 == placeid)
        {
            if (petarr.Count >= 2)
                return (petarr[1] != null);
            else
                return false;

        }
        else if (4 == placeid)
        {
            if (petarr.Count >= 3)
                return (petarr[2] != null);
            else
                return false;
 
        }


        return false;
    
    }




    /// <summary>
    /// 是否有对应红色女神
    /// </summary>
    /// <returns></returns>
    public bool haveredgod() {
        bool isexit=false;
        // Quality 5 is tested on the goddess type. The loop keeps scanning after a hit, but the
        // result is only whether any match exists.
        for (int i = 0; i < roleGodessList.Count; i++)
        {

            if (roleGodessList[i].baseinfo.quality != 5)
                continue;

            isexit = true;


        }

        return isexit;
    
    
    }

    /// <summary>
    /// 更新套皮女神的红点提醒
    /// </summary>
    private void updateTaoHaoNotify()
    {

        bool right_flag = false;
        // When the function is closed, the method returns before touching any entry's redflag or
        // the panel flag, so earlier values stay.
        if (!PluginMM.func_open.IsFuncOpen(FuncOpen.ADVANCED_GODDESS))
        {
            return;
        }
        foreach (var taohaoinfo in makeupGoddessList)
        {

            // At level 80 or above no further step is looked up and the flag is cleared.
            if (taohaoinfo.level >= 80)  //满级了
            {
                taohaoinfo.redflag = false;
                continue;
            }


            // The entry for the current level gives the equipment count needed for the next step.
            // A null entry skips the goddess and leaves its redflag as it was.
            entity.GoddessMakeup nextinfo = DB.GoddessMakeupDict[taohaoinfo.id][taohaoinfo.level];
            if (nextinfo == null)
                continue;

            //爱心装备够了
            int leftnum = PluginMM.packageControl.model.GetEquipNumberByID(taohaoinfo.baseinfo.love_equip);

            //还够多少爱心装备
            int hasnum = leftnum + taohaoinfo.num;




            if (hasnum < nextinfo.equip_num)  //不亮
            {
                taohaoinfo.redflag = false;
                continue;
            }

            // With enough equipment but haveGet set, the entry is skipped without changing its
            // redflag and does not raise the panel flag.
            if (taohaoinfo.haveGet)  //女神没有给
                continue;


            right_flag = true;
            taohaoinfo.redflag = true;



        }

        // The panel flag is true only when at least one makeup goddess was lit during this pass.
        if (!right_flag)
        {
            GoddessPanel.AddLeftFlags("RightGoddess", false);
        }
        else
        {
            GoddessPanel.AddLeftFlags("RightGoddess", true);
        }









    }






}
