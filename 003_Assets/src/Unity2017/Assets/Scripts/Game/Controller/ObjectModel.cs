/*
 * Creates client-only scene objects for local arena fights, and handles server packets that move,
 * stop, change the speed of or revive objects already in the scene. The Add methods fill an
 * ObjData with a type, position, hp and appearance, then hand it to PluginMM.obj.AddObject.
 * Add2v2Player creates the master before its pet because the pet copies the master's speed, aoi id
 * and zhenyin. Each Recv handler decodes a packet and drops it when its scene_ins_id differs from
 * _sceneModel's. It then finds the object through control.GetObject and forwards the data to that
 * object.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using PackSkill;
using PackScene;
using PackArena;
using PackRelive;
using PackFight;
using Net;
    partial class ObjectModel : Model
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
		public ObjBehaviour AddLocalBuji(string res_id, float x, float y)
        {
            // aoi_id and base_id start at 0; AddLocalAreaner reads the id back from obj.Data after
            // AddObject, so callers should use the returned object's id.
            ObjData data = new ObjData();
            data.aoi_id = 0;
            data.appear = new ItemAppearData();
            ((ItemAppearData)data.appear).item_type = ITEM_TYPE.BULLATE;
            data.appear.nick = null;
            data.base_id = 0;
            data.aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER;
            data.appear.res_id = ConvertUtils.ToInt(res_id);
            // GetPos takes two ground-plane coordinates; AddLocalAreaner and AddLocalAreanerPet
            // pass a Vector3's x and z here.
            data.pos = PluginMM.scene.GetPos(x, y);
            ObjBehaviour obj = PluginMM.obj.AddObject(data, true);
            return obj;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add2v2Player(PackArena.ChArenaDetail target_info, Vector3 postion, int camp_id, out ObjBehaviour master, out ObjBehaviour pet)
        {
            // The master must exist before the pet, because AddLocalAreanerPet reads master.Data.
            master = AddLocalAreaner(target_info, postion);
            bool bInvalidPet = target_info.arena_fight_ch_pet == null;
            if (!bInvalidPet)
            {
                // The pet spawns at GetRandomPos(x, z, 3f) around the master's position, and its
                // attributes use the owner's kill_force and level.
                pet = AddLocalAreanerPet(master, target_info.arena_fight_ch_pet, VectorUtils.VECTOR3(PluginMM.scene.GetRandomPos(postion.x, postion.z, 3f)), target_info.kill_force, target_info.level);
                pet.SetCamp(camp_id);
            }
            else
            {
                // An out parameter must be assigned, so callers get null when the opponent has no
                // pet and must check for it.
                pet = null;
            }
            master.SetCamp(camp_id);
        }

        /// <summary>
        /// 本地竞技的对手（机器人），技能从 RobotsInfo 取
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjBehaviour AddLocalAreaner(PackArena.ChArenaDetail target_info, Vector3 postion)
        {
            ObjData data = new ObjData();
            data.aoi_id = 0;
            data.aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_ROBOT;
            data.pos = PluginMM.scene.GetPos(postion.x, postion.z);
            // Speed arrives scaled by 1000: for example, 6500 becomes 6.5f.
            data.speed = target_info.speed / 1000.0f;
            // The three hp values map to max_hp, max_hp_pet_in and max_hp_pet_out in the
            // appearance below.
            data.SetObjectHp(target_info.max_hp, target_info.max_hp2, target_info.max_hp3);
            data.fight_attrib = FightAttribFunc.CreateFightAttrib(target_info);

            RoleAppearData appear = new RoleAppearData();
            appear.aoi_type = data.aoi_type;
            appear.gcid = target_info.gcid;
            appear.nick = target_info.nick;
            appear.prof = target_info.prof;
            appear.gender = target_info.gender;
            appear.level = target_info.level;
            appear.max_hp = target_info.max_hp;
            appear.max_hp_pet_in = target_info.max_hp2;
            appear.max_hp_pet_out = target_info.max_hp3;
            appear.horse_id = target_info.ride_horse_id;
            appear.wing_equip_id = target_info.wing_base_id;
            appear.weaponid = target_info.wuqi_eid;
            appear.avatar_id = target_info.yifu_avatar_eid;
            appear.shenbing_id = target_info.shenbing_eid;
            data.appear = appear;

            ObjBehaviour obj = PluginMM.obj.AddObject(data, true);
            // The detail is kept only when AddObject returned an object, keyed by its assigned aoi
            // id; an entry with the same id is overwritten.
            if (obj != null)
                RobotsInfo[obj.Data.aoi_id] = target_info;
            return obj;
        }

        /// <summary>
        /// 本地竞技对手的出战宠物
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjBehaviour AddLocalAreanerPet(ObjBehaviour master, PackArena.ChPetArena pet, Vector3 postion, int kill_force, int level)
        {
            ObjData data = new ObjData();
            data.aoi_id = 0;
            data.aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PET;
            data.base_id = pet.pet_id;
            data.pos = PluginMM.scene.GetPos(postion.x, postion.z);
            // The pet shares its master's speed and zhenyin and is linked through master_aoi_id.
            data.speed = master.Data.speed;
            data.master_aoi_id = master.Data.aoi_id;
            data.zhenyin = master.Data.zhenyin;
            // A pet has one hp value, so the second and third are zero.
            data.SetObjectHp(pet.max_hp, 0, 0);
            data.fight_attrib = FightAttribFunc.CreateFightAttrib(pet, kill_force, level);

            PetAppearData appear = new PetAppearData();
            appear.SetBaseId(pet.pet_id);
            appear.max_hp = pet.max_hp;
            appear.star = pet.star;
            appear.pet_level = pet.level;
            data.appear = appear;

            return PluginMM.obj.AddObject(data, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void RecvDebugFlags(BinByteBufReader reader)
        {
            uint protoVer = 0;
            protoVer = reader.ReadUInt32();
            // A version mismatch is only logged, and reading continues with the same byte layout.
            bool bVerAccurate = protoVer == PROTO_VER;
            if (!bVerAccurate)
            {
                Log.LogError("客户端是旧版本 服务器proto_version="+ protoVer +" 客户端proto_version=" + PROTO_VER);
            }
            // The four flag bytes come in a fixed order, and any nonzero byte means true;
            // bOpenMove is only logged.
            bool bOpenMove = (reader.ReadByte() == 0) ? false : true;
            NetConstant.PROFILE_ENABLE_MOVE_PKG_OPT = (reader.ReadByte() == 0) ? false : true;
            // Each optimisation flag is asserted on, so a server that turns one off fails the
            // assert.
            PBAssert.AssertTrue(NetConstant.PROFILE_ENABLE_MOVE_PKG_OPT);
            NetConstant.PROFILE_ENABLE_APPEAR_DISAPPEAR_OPT = (reader.ReadByte() == 0) ? false : true;
            PBAssert.AssertTrue(NetConstant.PROFILE_ENABLE_APPEAR_DISAPPEAR_OPT);
            NetConstant.PROFILE_ENABLE_FIGHT_PKG_OPT = (reader.ReadByte() == 0) ? false : true;
            PBAssert.AssertTrue(NetConstant.PROFILE_ENABLE_FIGHT_PKG_OPT);
            // One optional trailing byte is consumed and discarded, so a packet longer by one byte
            // still reads cleanly.
            if (0 < reader.GetDataLeft())
            {
                reader.ReadByte();
            }
            Log.LogInfo("S2C_DEBUG_FLAGS bOpenMove:{0} PROFILE_ENABLE_MOVE_PKG_OPT:{1} PROFILE_ENABLE_APPEAR_DISAPPEAR_OPT:{2} PROFILE_ENABLE_FIGHT_PKG_OPT:{3}", bOpenMove, NetConstant.PROFILE_ENABLE_MOVE_PKG_OPT, NetConstant.PROFILE_ENABLE_APPEAR_DISAPPEAR_OPT, NetConstant.PROFILE_ENABLE_FIGHT_PKG_OPT);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RecvStartMove(BinByteBufReader reader)
        {
            var data = new ObjMoveData();
            try
            {
                data.ReadBinary(reader);
            }
            catch (Exception e)
            {
                string txtData = "";
                // The dump covers the buffer from 0 up to the read position plus the bytes left,
                // which is the whole packet; after logging, handling continues with the partly
                // filled data.
                PBBase.CPBBase.Bin2Txt(reader.GetBuffer(), 0, reader.GetReadPos() + reader.GetDataLeft(), ref txtData);
                Log.LogError("ObjectModel.RecvStartMove {0} isPBC {1} data {2}", e.Message, reader.IsPBC(), txtData);
            }
            // The packet must be fully consumed; leftover bytes mean the layout and the reader
            // disagree.
            PBAssert.AssertTrue(reader.GetDataLeft() == 0);

            if (data.scene_ins_id != _sceneModel.scene_ins_id)
            {
                return;
            }
            // Jump moves are dropped here without logging.
            if (data.move_type == MOVETYPE.MOVETYPE_JUMP)
            {
                return;
            }
            // Other unexpected move types are logged but still forwarded.
            if (data.move_type != MOVETYPE.MOVETYPE_TELEPORT && data.move_type != MOVETYPE.MOVETYPE_RUN)
            {
                Log.LogError("ObjectModel.RecvStartMove MoveType is not MOVETYPE_TELEPORT or MOVETYPE_RUN movetype " + data.move_type);
            }

            ObjBehaviour obj = control.GetObject(data.aoi_id, false);
            if (obj == null)
            {
                return;
            }

            float[] positions = data.pos_arr;
            // bMoving is false only when pos_arr has exactly four values and its start point
            // equals its end point.
            bool bMoving = positions == null || positions.Length != 4 || positions[0] != positions[2] || positions[1] != positions[3];
            // A stationary move within 1 unit snaps to the object's current spot to avoid a
            // visible jump. For example, at (10,10) a packet of (10.4,10.3,10.4,10.3) is 0.5 away,
            // so all four values become 10. positions aliases data.pos_arr, so the rewrite reaches
            // obj.RecvStartMove.
            if (!bMoving && Vector2.Distance(obj.Data.Pos2, new Vector2(positions[0], positions[1])) < 1)
            {
                positions[0] = obj.Data.Pos2.x;
                positions[1] = obj.Data.Pos2.y;
                positions[2] = obj.Data.Pos2.x;
                positions[3] = obj.Data.Pos2.y;
            }
            obj.RecvStartMove(data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void RecvStopMove(BinByteBufReader reader)
        {
            var data = new ObjStopData();
            // Unlike RecvStartMove, a read failure here is not caught, so it propagates to the
            // caller.
            data.ReadBinary(reader);
            PBAssert.AssertTrue(reader.GetDataLeft() == 0);

            bool bInValidSinsId = (data.scene_ins_id != _sceneModel.scene_ins_id);
            if (!bInValidSinsId)
            {
                ObjBehaviour obj = control.GetObject(data.aoi_id, false);
                if (!obj)
                {
                    return;
                }
                obj.RecvStopMove(data);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void RecvChangeSpeed(BinByteBufReader reader)
        {
            int scene_ins_id;
            int aoi_id;
            ObjBehaviour obj;
            ObjSpeedData data;
            // The scene and aoi ids are read first; the speed data is read only for a known object
            // in the current scene, otherwise the rest of the packet stays unread.
            scene_ins_id = reader.ReadInt32();
            aoi_id = reader.ReadInt32();

            bool bValidSinsId = (scene_ins_id == _sceneModel.scene_ins_id);
            if (bValidSinsId)
            {
                obj = control.GetObject(aoi_id, false);
                if (obj)
                {
                    data = new ObjSpeedData();
                    data.ReadBinary(reader);
                    obj.RecvChangeSpeed(data);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void RecvRelive(object b)
        {
            // The cast throws InvalidCastException unless b is an M2C_RELIVE_RELIVE.
            PackRelive.M2C_RELIVE_RELIVE data = (PackRelive.M2C_RELIVE_RELIVE)b;
            ulong protect_expire = data.protect_expire;
            int hp = data.hp;
            int hp2 = data.hp2;
            int hp3 = data.hp3;
            // protect_expire is converted from server time to game milliseconds before DoRelive
            // receives it as the protection end.
            long serverTimeMs = TimeUtils.ServerTime2GameTimeMs((long)protect_expire);
            ObjBehaviour obj = control.GetObject(data.aoi_id, false);
            if (obj != null)
            {
                control.DoRelive(obj, hp, hp2, hp3, serverTimeMs);
            }
        }

    }
