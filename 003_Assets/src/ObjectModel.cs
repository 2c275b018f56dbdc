#define USE_PROTOBUF
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

partial class ObjectModel : Model
{
    public partial class ServerMonstPos
    {
        public PackScene.M2C_SCENE_FIND_MONSTER info;
        public float time;
    }

    public void InvokeAppearUpdate(int aoi_id, Hashtable ht)
    {
        Log.LogError("Not Used");
    }

    private void RecvHeaderUpdate(bool ok, Hashtable ht)
    {
        if (!ok)
        {
            return;
        }

        var obj = control.GetObject(ht);
        if (obj == null)
        {
            return;
        }

        Hashtable t = ht["DataHeadChanged"] as Hashtable;
        InvokeHeaderUpdate(obj, t);
    }

    public void InvokeHeaderUpdate(ObjBehaviour obj, Hashtable ht)
    {
        ObjHeaderData header = obj.Data.header;
        if (header == null)
        {
            ObjHeaderData headerdata = new ObjHeaderData();
            obj.Data.header = headerdata;
            header = headerdata;
        }

        header.red_name = Convert.ToInt32(ht["RedNameFlag"]);
        header.kill_num = Convert.ToInt32(ht["ObjKillNumber"]);
    }
    private void RecvBuffUpdate(object b)
    {
        PackBuffer.M2C_BUFFER_UPDATE proto = (PackBuffer.M2C_BUFFER_UPDATE)b;
        Assert.AssertTrue(proto != null);
        {
            if (proto.arr_buffer == null)
                return;
            foreach (PackBuffer.Buffer data in proto.arr_buffer)
            {
                ObjBehaviour obj = PluginMM.obj.GetObject(data.aoi_id, false);
                if (obj == null || !ObjUtils.IsFighter(obj.Data.aoi_type))
                    continue;
                obj.RecvAddBuffer(data.id, TimeUtils.ServerTime2GameTimeMs(data.expire_time), 0, false);
            }
        }
    }

    private void RecvBufferDel(object b)
    {
        PackBuffer.M2C_BUFFER_DEL a = (PackBuffer.M2C_BUFFER_DEL)b;
        Assert.AssertTrue(a != null);
        if (a.arr_buffer_del == null)
        {
            return;
        }

        foreach (PackBuffer.BufferDel del in a.arr_buffer_del)
        {
            ObjBehaviour obj = PluginMM.obj.GetObject(del.aoi_id, false);
            if (obj == null || del.arr_buffer_id == null)
            {
                continue;
            }

            foreach (int bufferId in del.arr_buffer_id)
            {
                obj.RecvDelBuffer(bufferId);
            }
        }
    }

    private void RecvMonsterAIUpdate(BinByteBufReader reader)
    {
    }

    public void SendPickupItem(int aoi_id)
    {
    #if USE_PROTOBUF
        PackDropItem.C2M_SCENE_DROP_ITEM_PICKUP req = new PackDropItem.C2M_SCENE_DROP_ITEM_PICKUP();
        req.scene_ins_id = PluginMM.scene.model.scene_ins_id;
        req.aoi_id = aoi_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SCENE_DROP_ITEM_PICKUP, req);
    #endif
    }

    private void RecvPickupItem(bool ok, Hashtable ht)
    {
        if (!ok)
        {
        }
    }

    public void SendFightPrep(int skill_id, int weapon_type, bool need_unride)
    {
    }

    private void RecvFightPrep(bool ok, Hashtable ht)
    {
    }

    public void SendStaticGather(int sceneaoi_id, bool is_prepare, bool is_succeed)
    {
    }

    private void RecvStaticGather(bool ok, Hashtable ht)
    {
        if (!ok)
        {
            ObjBehaviour mainRole = PluginMM.mainRole.GetMainRole();
            if (mainRole == null)
            {
                return;
            }

            mainRole.RecvStaticGatherError();
            return;
        }

        ObjBehaviour obj = control.GetObject(ht);
        if (obj == null)
        {
            return;
        }

        bool bSucceed = !(Convert.ToInt32(ht["GatherFlag"]) == 0);
        obj.RecvStaticGather(bSucceed);
    }

    public void SendDynGather(int aoi_id)
    {
        dyn_gather_result = null;
    }

    private void RecvDynGather(bool ok, Hashtable ht)
    {
        if (!ok)
        {
            return;
        }

        int result = (int)ht[Protocol.SRESULT];
        dyn_gather_result = (result != 0);
    }


    public void LocalAI_SendObjDead(ObjData attacker, List<ObjData> target_list, long main_role_hp)
    {
    }
    private void RecvMonsterHuiFang(BinByteBufReader reader)
    {
        int monsterId = reader.ReadInt32();
        ObjBehaviour monster = PluginMM.obj.GetObject(monsterId, false);
        if (monster != null)
        {
            if (monster.Data.aoi_type == 5 && DB.MonsterBaseMap[monster.Data.base_id].is_homing_max_hp == 0)
            {
                return;
            }
            if (monster.Data.appear != null)
            {
                monster.SetObjectHp(monster.Data.max_hp, 0, 0);
                return;
            }
            if (monster.Data.aoi_type == 5)
            {
                entity.MonsterBase mb = DB.MonsterBaseMap[monster.Data.base_id];
                monster.SetObjectHp(mb.max_hp, 0, 0);
            }
        }
    }

    public void RequestServerMonster(int base_id)
    {
    #if USE_PROTOBUF
        PackScene.C2M_SCENE_FIND_MONSTER proto = new PackScene.C2M_SCENE_FIND_MONSTER();
        proto.monster_base_ids = new List<int>();
        proto.monster_base_ids.Add(base_id);
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SCENE_FIND_MONSTER, proto);
    #endif
    }

    public void ClearMonsterPosInfo()
    {
        m_monst_pos.Clear();
    }

    private void OnGetServerMonster(object obj)
    {
    #if USE_PROTOBUF
        PackScene.M2C_SCENE_FIND_MONSTER proto = (PackScene.M2C_SCENE_FIND_MONSTER)obj;
        if (proto != null)
        {
            ServerMonstPos info = new ServerMonstPos();
            info.info = proto;
            info.time = Time.time + 5.0f;
            m_monst_pos.Add(info);
        }

        if (dzg != null )
            dzg();
    #endif
    }

    public PackScene.M2C_SCENE_FIND_MONSTER GetServerMonsterPos(int base_id)
    {
    #if USE_PROTOBUF
        foreach (ServerMonstPos info in m_monst_pos)
        {
            if (base_id != 0 && Time.time >= info.time)
                continue;
            if (base_id != info.info.monster_base_id)
                continue;
            return info.info;
        }
    #endif
        return null;
    }

    public void LahuiObject(int master_aoi_id, int aoi_type, int aoi_id)
    {
    #if USE_PROTOBUF
        PackScene.C2M_SCENE_MOVE_CHILDS_LAHUI req = new PackScene.C2M_SCENE_MOVE_CHILDS_LAHUI();
        req.space_id = PluginMM.scene.model.scene_ins_id;
        req.aoi_type = aoi_type;
        req.parent_aoi_id = master_aoi_id;
        req.aoi_id = aoi_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SCENE_MOVE_CHILDS_LAHUI, req);
    #endif
    }

    private void RecvAoiEffect(object obj)
    {
    #if USE_PROTOBUF
        PackAoi.M2C_SCENE_AOI_INSTANT_TEXIAO proto = (PackAoi.M2C_SCENE_AOI_INSTANT_TEXIAO)obj; ;
        ObjBehaviour tar = PluginMM.obj.GetObject(proto.aoi_id, false);
        if (tar == null)
            return;
        switch (proto.sort_id)
        {
            case 1:
                tar.ShowJifenChange(proto.value);
                break;
            case 2:
                tar.ShowFenshuChange(proto.value);
                break;
        }
    #endif
    }

    private void ON_M2C_SCENE_TUNSHI_OJBS(object obj)
    {
        PackAoi.M2C_SCENE_TUNSHI_OJBS data = (PackAoi.M2C_SCENE_TUNSHI_OJBS)obj;
        TunshiDict.Clear();
        foreach (var o in data.aoi_objs)
        {
            TunshiDict[o.aoi_id] = o;
        }
    }

    void ON_M2C_SCENE_STOP_MOVE_FORCE(object obj)
    {
        PackScene.M2C_SCENE_STOP_MOVE_FORCE proto = (PackScene.M2C_SCENE_STOP_MOVE_FORCE)obj;
        ObjBehaviour behaviour = control.GetObject(proto.aoi_id, false);
        if (behaviour == null)
            return;

        behaviour.RecvShunyi(proto.x, proto.y);
    }

    private static string ObjDataAoiIdToString(object x) { return ((ObjData)x).aoi_id.ToString(); }
    private static string AppearDataAoiIdToString(object x) { return ((ObjAppearData)x).aoi_id.ToString(); }
}
