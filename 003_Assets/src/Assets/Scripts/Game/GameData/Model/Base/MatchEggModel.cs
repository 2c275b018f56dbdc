using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using entity;

/// <summary>
/// Keeps the client's list of egg rooms and related counts. Its Send methods write request packets,
/// and its Recv handlers, registered in OnAppInit, update match_rooms and then raise events for
/// listeners.
/// </summary>
public class MatchEggModel : Model
{
	/// <summary>
	/// Must be assigned before pet lists change or server replies arrive, because petUpdate,
	/// updateRedflag, RecvPut and RecvMatch call into it without a null check.
	/// </summary>
	public MatchEggControl control;
	/// <summary>
	/// One entry per room, matched by room_id. RecvGetInfo replaces the whole list, RecvUpdateinfo
	/// and RecvGetResult patch single entries, and OnRestart empties it.
	/// </summary>
	public List<entity.MatchRoom> match_rooms = new List<entity.MatchRoom>();
    public List<PackMatchEgg.OtherMatchPet> other_matchlist;
    public int normal_equipnum;
    public int advance_equipnum;
    /// <summary>
    /// Holds the pets from control.getPetList minus any pet sitting in a BUSY room. It is rebuilt
    /// by petUpdate and updateRedflag, and isEggFreeToPut reads its Count.
    /// </summary>
    public List<MatchSelectPetInfo> ok_petlist;
    public int free_roomnum;
    public float exchange_rate;
    public event Action OnRoomUpdate;
    public event Action OnOtherListUpdate;
    /// <summary>
    /// Raised by RecvGetResult with the equip id from the reply, followed by the equip id that was
    /// stored when SendGetResult ran.
    /// </summary>
    public event Action<int,int> OnGetSprite;

	/// <summary>
	/// Registers nine server receivers and subscribes to package and pet updates, so the equip
	/// counts, the usable pet list and the red flag follow inventory changes.
	/// </summary>
	public override void OnAppInit ()
	{
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_MATCH_EGG_INFO, new OpcodeMap.NetPackProbufCallback(RecvGetInfo), typeof(PackMatchEgg.B2C_MATCH_EGG_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_MATCH_EGG_GET_RESULT, new OpcodeMap.NetPackProbufCallback(RecvGetResult), typeof(PackMatchEgg.B2C_MATCH_EGG_GET_RESULT));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_MATCH_EGG_INFO_UPDATE, new OpcodeMap.NetPackProbufCallback(RecvUpdateinfo), typeof(PackMatchEgg.B2C_MATCH_EGG_INFO_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_MATCH_EGG_MATCH, new OpcodeMap.NetPackProbufCallback(RecvMatch), typeof(PackMatchEgg.B2C_MATCH_EGG_MATCH));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_MATCH_EGG_PUT_PET, new OpcodeMap.NetPackProbufCallback(RecvPut), typeof(PackMatchEgg.B2C_MATCH_EGG_PUT_PET));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_MATCH_EGG_ADD_ROOM, new OpcodeMap.NetPackProbufCallback(RecvActive), typeof(PackMatchEgg.B2C_MATCH_EGG_ADD_ROOM));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_MATCH_EGG_GET_OTHER_PETLIST, new OpcodeMap.NetPackProbufCallback(RecvGetList), typeof(PackMatchEgg.B2C_MATCH_EGG_GET_OTHER_PETLIST));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_MATCH_EGG_QUICK, new OpcodeMap.NetPackProbufCallback(RecvQuick), typeof(PackMatchEgg.B2C_MATCH_EGG_QUICK));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_MATCH_EGG_SET, new OpcodeMap.NetPackProbufCallback(RecvSetRoom), typeof(PackMatchEgg.B2C_MATCH_EGG_SET));
        
        PluginMM.packageControl.model.OnPackageUpdate += itemupdate;
        PluginMM.pet.model.OnPetsListUpdate += petUpdate;
        
	}

    private void itemupdate()
    {
        // These counts also decide the default chosed_equipid that RecvGetInfo gives FREE rooms,
        // so stale counts change that default.
        normal_equipnum = PluginMM.packageControl.model.GetEquipNumberByID(21010500);
        advance_equipnum = PluginMM.packageControl.model.GetEquipNumberByID(21010501);
        updateRedflag();
    }

    /// <summary>
    /// Rebuilds the usable pet list, then recomputes the red flag. updateRedflag rebuilds the list
    /// again only when feature 130 is open.
    /// </summary>
    private void petUpdate()
    {
        ok_petlist = control.getPetList();
        removeMatchPet();
        updateRedflag();
    }

    /// <summary>
    /// For each BUSY room, removes the first pet whose id equals role_petid, so at most one pet per
    /// room. j advances only when nothing was removed. Example: one BUSY room with role_petid 7 and
    /// pet ids [3,7,9] gives [3,9].
    /// </summary>
    private void removeMatchPet()
    {
        for (int i = 0; i < match_rooms.Count; i++)
        {
            MatchRoom eggInfo = match_rooms[i];
            if (eggInfo.room_status != (int)Globals.MatchEgg_Condition_State.BUSY)
                continue;
            for (int j = 0; j < ok_petlist.Count;)
            {
                if (ok_petlist[j].chpetinfo.id == eggInfo.role_petid)
                {
                    ok_petlist.RemoveAt(j);
                    break;
                }
                j++;
            }
        }
    }


    public override void OnRestart()
	{
		// Only the room list is reset. Counts, ok_petlist and the pending send fields keep their
		// values.
		match_rooms.Clear();
	}

    /// <summary>
    /// Turns the flag on when feature 130 is open and any room is FINISH or free to put into.
    /// Otherwise it sends false, which clears a flag set earlier. The pet list is refreshed first
    /// because isEggFreeToPut reads its Count.
    /// </summary>
    private void updateRedflag()
    {

        bool show_eggred = false;
        if (PluginMM.func_open.IsFuncOpen(130))
        {
            ok_petlist = control.getPetList();
            removeMatchPet();
            for (int i = 0; i < match_rooms.Count; i++)
            {
                if (match_rooms[i].room_status == (int)Globals.MatchEgg_Condition_State.FINISH || isEggFreeToPut(match_rooms[i]))
                {
                    show_eggred = true;
                    break;
                }

            }
        }

        // The flag key is the MALL_UPDATE_ADD opcode converted to int and then to a string.
        FriendPanel.AddLeftFlags(Globals.ToInt(OpCodes.MALL_UPDATE_ADD).ToString(), show_eggred);
    }


    /// <summary>
    /// Builds a bitmask by adding 1 &lt;&lt; id for each sort id, so [1,3] gives 2+8=10. Because it
    /// adds, a repeated id carries into the next bit: [1,1] gives 4, the same as [2]. An empty list
    /// gives 0.
    /// </summary>
    public int GetCondition(List<int> petsortids)
    {
        int condition = 0;
        for (int i = 0; i < petsortids.Count; i++)
        {
            condition += (1 << petsortids[i]);
        }
        return condition;
    }

    /// <summary>
    /// Appends pettype to valuelist only when that bit is set in condition.
    /// </summary>
    private void isInCondition(int pettype,int condition,List<int> valuelist)
    {
        if ((condition & (1 << pettype)) != 0)
        {
            valuelist.Add(pettype);
        }
    }

    /// <summary>
    /// Compares equip ids only; quantity and probability are ignored.
    /// </summary>
    private bool findSame(int equipid,List<MatchRewardInfo> list_have)
    {
        for (int i = 0; i < list_have.Count; i++)
        {
            if (list_have[i].equip_id == equipid)
            {
                return true;
            }
        }
        return false;
    }


    //通过第一个生肖宠物和第二个生肖宠物拿到彩蛋类型
    public List<MatchRewardInfo> GetSpiritItemlist(List<MatchRewardInfo> list_have,int mytype,int othertype,int room_equipid)
    {
        // Looks at every DB egg whose pettype1 and pettype2 match the pair in order, so a swapped
        // pair does not match.
        List<MatchRewardInfo> list = new List<MatchRewardInfo>();
        for (int i = 0; i < DB.MatchEggList.Count; i++)        //查所有彩蛋
        {
            MatchEgg egg = DB.MatchEggList[i];
            if (egg.pettype1 == mytype && egg.pettype2 == othertype)
            {
                MatchRewardInfo bestinfo = new MatchRewardInfo();
                for (int j = 0; j < egg.rewards.Count; j++)
                {
                    // Each reward entry is read as [equip id, num, probability for equip 21010500,
                    // probability for any other equip]. The first two items are unboxed straight
                    // to int.
                    ArrayList array = egg.rewards[j] as ArrayList;
                    float probility = 0f;
                    if (room_equipid == 21010500)
                    {
                        probility = ConvertUtils.ToFloat(array[2].ToString());
                    }
                    else
                    {
                        probility = ConvertUtils.ToFloat(array[3].ToString());
                    }
                    Log.LogInfo("probility={0} bestinfo={1} ", probility);
                    // Only a strictly greater probability replaces the pick, so on a tie the
                    // earlier reward stays. Example: probabilities 0.2, 0.5, 0.5 pick the second
                    // entry. If no probability beats the starting value, bestinfo stays as it was
                    // constructed.
                    if (probility > bestinfo.probility)
                    {
                        bestinfo.equip_id = (int)array[0];
                        bestinfo.num = (int)array[1];
                        bestinfo.probility = probility;

                    }
                }
               
                // Duplicates are checked only against list_have, not against entries already added
                // to list, so two matching eggs with the same best equip both appear.
                if ((!findSame(bestinfo.equip_id, list_have)))
                {
                    list.Add(bestinfo);
                }

            }
        }
        return list;
    }

    /// <summary>
    /// Turns a mask back into ids in the fixed order SHUI, HUO, TU, JIN. Set bits for any other id
    /// are dropped.
    /// </summary>
    public List<int> getCondtionList(int condition)
    {
        List<int> valuelist = new List<int>();
        isInCondition((int)Globals.MatchEgg_Condition_Type.SHUI, condition,valuelist);
        isInCondition((int)Globals.MatchEgg_Condition_Type.HUO, condition,valuelist);
        isInCondition((int)Globals.MatchEgg_Condition_Type.TU, condition,valuelist);
        isInCondition((int)Globals.MatchEgg_Condition_Type.JIN, condition,valuelist);
        return valuelist;

    }

    /// <summary>
    /// True only when the room is FREE, the room is not a lover room or the player is married, at
    /// least one of the two equips is held, and ok_petlist is not empty.
    /// </summary>
    public bool isEggFreeToPut(entity.MatchRoom info)
    {
        bool show_eggred = false;
        if (info.room_status == (int)Globals.MatchEgg_Condition_State.FREE)
        {
            if ((isLoverRoom(info.room_id) && PluginMM.lovers.model.IsMarried()) || !isLoverRoom(info.room_id) )
            {
                if (normal_equipnum > 0 || advance_equipnum > 0)
                {
                    if (ok_petlist.Count > 0)
                        show_eggred = true;
                }
            }
        }
        return show_eggred;
    }

    /// <summary>
    /// Only room id 1 counts as a lover room.
    /// </summary>
    public bool isLoverRoom(int roomid)
    {
        bool returnValue = false;

        switch (roomid)
        {
            case 1:
                returnValue =true;
             break;

            default:
             break;
        }

        return returnValue;
    }

    // 根据宠物id得到正在使用的彩蛋。。。宠物可用列表只是不包括正在使用的宠物的，提交时得过滤一下
    public entity.MatchRoom getRoomInfoByPet(int ch_petid)
    {
        entity.MatchRoom returnValue = null;

        // Returns the first room whose role_petid matches, or null. A room that is not BUSY can
        // still carry the id, which is why isPetInuse also checks the status.
        returnValue = match_rooms.Find(x => x.role_petid == ch_petid);
        
        return returnValue;
    }

    public bool isPetInuse(int ch_petid)
    {
        bool returnValue=false;
        entity.MatchRoom roomInfo = getRoomInfoByPet(ch_petid);
        if (roomInfo != null)
        {
            if (roomInfo.room_status == (int)Globals.MatchEgg_Condition_State.BUSY)
            {
                returnValue = true;
            }
            else
            {
                returnValue = false;
            }
        }
        else
        {
            returnValue = false;
        }

        return returnValue;
    }

	public void SendGetInfo()
	{
		PackMatchEgg.C2B_MATCH_EGG_INFO pack = new PackMatchEgg.C2B_MATCH_EGG_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_MATCH_EGG_INFO, pack);
	}

	private void RecvGetInfo(object obj)
	{
		PackMatchEgg.B2C_MATCH_EGG_INFO pack = obj as PackMatchEgg.B2C_MATCH_EGG_INFO;
		// free_roomnum is read from the VIP table each time room info arrives, not from the
		// packet.
		free_roomnum=(int)PluginMM.vip.GetVipBase(0,26).value;
        exchange_rate = pack.exchange_rate;         //比例，有1%、2%、3%的情况，获取后，自己计算
        // The list is rebuilt from scratch. Each FREE room gets a default chosed_equipid: 21010501
        // when advance_equipnum is above zero, otherwise 21010500.
        match_rooms.Clear();

        for (int i = 0; i < pack.room_list.Count; i++)
        {
            MatchRoom eggInfo = new entity.MatchRoom();
            ConvertUtils.CopyProbufFields(pack.room_list[i],eggInfo);
            eggInfo.conditions = GetCondition(pack.room_list[i].sort_ids);
            if (eggInfo.room_status == (int)Globals.MatchEgg_Condition_State.FREE)
            {
                if (advance_equipnum > 0)
                {
                    eggInfo.chosed_equipid = 21010501;
                }
                else
                {
                    eggInfo.chosed_equipid = 21010500;
                }
            }
            match_rooms.Add(eggInfo);
        }
        updateRedflag();
		if(OnRoomUpdate!=null)
		{
			OnRoomUpdate();
		}
    }

    private void RecvUpdateinfo(object obj)
    {
        PackMatchEgg.B2C_MATCH_EGG_INFO_UPDATE pack = obj as PackMatchEgg.B2C_MATCH_EGG_INFO_UPDATE;
        // Updates the room in place if the id is known, otherwise appends it. Unlike RecvGetInfo,
        // a new FREE room gets no default chosed_equipid here.
        MatchRoom info = match_rooms.Find(x => x.room_id == pack.room.room_id);
        if (info != null)
        {
            ConvertUtils.CopyProbufFields(pack.room,info);
            info.conditions = GetCondition(pack.room.sort_ids);
        }
        else
        {
            MatchRoom newInfo = new entity.MatchRoom();
            ConvertUtils.CopyProbufFields(pack.room,newInfo);
            newInfo.conditions = GetCondition(pack.room.sort_ids);
            match_rooms.Add(newInfo);
        }
        updateRedflag();
        if (OnRoomUpdate != null)
        {
            OnRoomUpdate();
        }
    }

    // room_equipid 说明：目前gm命令会默认一个，客户端也不应该传
    public void SendSetRoom(int roomid, int room_equipid)
    {

    }

    private void RecvSetRoom(object obj)
    {

    }

    public void SendPut(int roomid, int chpetid, List<int> conditionlist,int equipid,int oldpetid)
    {
        PackMatchEgg.C2B_MATCH_EGG_PUT_PET pack = new PackMatchEgg.C2B_MATCH_EGG_PUT_PET();
        pack.room_id = roomid;
        pack.pet_id = chpetid;
        pack.sort_ids = conditionlist;
        pack.equip_id = equipid;
        
        // Treated as a first put when oldpetid is 0 or negative. The flag and equipid stay in
        // fields because RecvPut uses them to pick the tip. A second put sent before the first
        // reply arrives overwrites both.
        m_firstflag = oldpetid > 0 ? false : true;
        m_equipid = equipid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_MATCH_EGG_PUT_PET, pack);
    }
    bool m_firstflag = false;
    int m_equipid = 0;
    private void RecvPut(object obj)
    {
        PackMatchEgg.B2C_MATCH_EGG_PUT_PET pack = obj as PackMatchEgg.B2C_MATCH_EGG_PUT_PET;
        // A first put shows the tip naming the equip title from DB.EquipBaseMap. A repeat put
        // shows the plain tip.
        if (m_firstflag)
        {
            EquipBase einfo = DB.EquipBaseMap[m_equipid]; 
            BaseMM.notice.ShowTip(Lang.GetString("Use1EggStoneSuccess1", einfo.title + "Use1EggStoneSuccess2"), false, false);
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString("Use1EggStoneSuccess"),false,false);
        }
        // The put panel is hidden only after the tip has been queued.
        control.hidePutMypetPanel();
    }

    public void SendActive()
    {
        PackMatchEgg.C2B_MATCH_EGG_ADD_ROOM pack = new PackMatchEgg.C2B_MATCH_EGG_ADD_ROOM();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_MATCH_EGG_ADD_ROOM, pack);
    }

    private void RecvActive(object obj)
    {
        PackMatchEgg.B2C_MATCH_EGG_ADD_ROOM pack = obj as PackMatchEgg.B2C_MATCH_EGG_ADD_ROOM;
        BaseMM.notice.ShowTip(Lang.GetString("ActiveEggSuccess"),false,false);
    }

    public void SendGetList()
    {
        PackMatchEgg.C2B_MATCH_EGG_GET_OTHER_PETLIST pack = new PackMatchEgg.C2B_MATCH_EGG_GET_OTHER_PETLIST();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_MATCH_EGG_GET_OTHER_PETLIST, pack);
    }

    private void RecvGetList(object obj)
    {
        PackMatchEgg.B2C_MATCH_EGG_GET_OTHER_PETLIST pack = obj as PackMatchEgg.B2C_MATCH_EGG_GET_OTHER_PETLIST;
        // Keeps the packet's list itself, without copying it, and then notifies listeners.
        other_matchlist = pack.pets;
        if (OnOtherListUpdate != null)
        {
            OnOtherListUpdate();
        }
    }

    public void SendMatch(int cid,int rolepetid,int mypetid,int roomid, int equipid)
        {
        PackMatchEgg.C2B_MATCH_EGG_MATCH pack = new PackMatchEgg.C2B_MATCH_EGG_MATCH();
        pack.target_cid = cid;
        pack.target_rolepet_id = rolepetid;
        pack.self_pet_id = mypetid;
        pack.room_id = roomid;
        pack.chosed_equipid = equipid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_MATCH_EGG_MATCH, pack);
    }

    private void RecvMatch(object obj)
    {
        PackMatchEgg.B2C_MATCH_EGG_MATCH pack = obj as PackMatchEgg.B2C_MATCH_EGG_MATCH;
        // A successful match closes both the match panel and the put panel.
        control.hidematchPanel();
        control.hidePutMypetPanel();
        BaseMM.notice.ShowTip(Lang.GetString("EggMatchEnemySuccess"),false,false);
    }

    public void SendQuick(int equipid, int roomid)
    {
        PackMatchEgg.C2B_MATCH_EGG_QUICK pack = new PackMatchEgg.C2B_MATCH_EGG_QUICK();
        pack.equip_id = equipid;
        pack.room_id = roomid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_MATCH_EGG_QUICK, pack);

    }

    private void RecvQuick(object obj)
    {
        PackMatchEgg.B2C_MATCH_EGG_QUICK pack = obj as PackMatchEgg.B2C_MATCH_EGG_QUICK;
    }


    private int roomequipid;
    public void SendGetResult(int roomid, int room_equipid)
    {
        PackMatchEgg.C2B_MATCH_EGG_GET_RESULT pack = new PackMatchEgg.C2B_MATCH_EGG_GET_RESULT();
        pack.room_id = roomid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_MATCH_EGG_GET_RESULT, pack);
        // room_equipid is not sent to the server. It is kept only so RecvGetResult can pass it to
        // OnGetSprite.
        roomequipid = room_equipid;
    }

    private void RecvGetResult(object obj)
    {
        PackMatchEgg.B2C_MATCH_EGG_GET_RESULT pack = obj as PackMatchEgg.B2C_MATCH_EGG_GET_RESULT;
        // Finds the room by id and overwrites it with the reply. The conditions and red flag are
        // refreshed before OnGetSprite fires, so listeners see the updated room.
        entity.MatchRoom info = match_rooms.Find(x => x.room_id == pack.room.room_id);
        ConvertUtils.CopyProbufFields(pack.room,info);
        info.conditions = GetCondition(pack.room.sort_ids);
        updateRedflag();
        if (OnGetSprite != null)
        {
            OnGetSprite(pack.ch_equipid,roomequipid);
        }
    }
    

    //协议增加setSpriteFollow
    public void SendSetSpriteFollow(int spriteid)
    {
        // Sends the chosen spirit id through the appear-switch-spirit opcode, not a match-egg
        // opcode.
        PackAppear.C2M_APPEAR_SWITCH_SPIRIT pack = new PackAppear.C2M_APPEAR_SWITCH_SPIRIT();

        pack.spirit_id = spriteid;
        
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_APPEAR_SWITCH_SPIRIT, pack);
    }


}
