/*
 * Triggers a one-off encounter effect for the player's main role, chosen by a QiYuBase record
 * looked up by id. Qiyu shows the record's tip and dispatches on sort_id to a handler. The
 * transformation and gang-ally handlers run as coroutines because they wait for a reply held in
 * the QiYuModel. Buffs, cooldown changes and spawned monsters or beasts take effect at once. Each
 * handler reads the comma-separated param field in its own format, and spawned allies are placed
 * at random points around the main role.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QiYuControl : Control
{
    public QiYuModel model;
    /// <summary>
    /// Does nothing when no main role exists, and logs an error for an id missing from the table.
    /// The tip is shown before dispatch, so even a sort_id the switch ignores still shows it.
    /// </summary>
    public void Qiyu(int id)
    {
        ObjBehaviour especial = PluginMM.mainRole.GetMainRole();
        if (especial != null)
        {
            bool b = DB.QiYuBaseMap.HasKey(id);
            if (b)
            {
                QiYuBase qbase = DB.QiYuBaseMap[id];
                BaseMM.notice.ShowTip(qbase.tips, false);
                switch ((QiYuTypeDef)qbase.sort_id)
                {
                    case QiYuTypeDef.add_beast_friend:
                        AddBeastFriend(qbase);
                        break;
                    case QiYuTypeDef.change_skill_cd:
                        _ChangeSkillCd(qbase);
                        break;
                    case QiYuTypeDef.bianshen:
                        // Coroutine handlers must be started through SceneTask.Run; calling them
                        // directly would only create the iterator and run none of their body.
                        SceneTask.Run(_Bianshen(qbase));
                        break;
                    case QiYuTypeDef.add_monster_friend:
                        AddMonsterFriend(qbase);
                        break;
                    case QiYuTypeDef.add_gang_friend:
                        SceneTask.Run(_AddGangFriend(qbase));
                        break;
                    case QiYuTypeDef.add_buffer:
                        _AddBuffer(qbase);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                Log.LogError("qiyu id {0} is not exist", id);
            }
        }
    }

    /// <summary>
    /// Sends the request, then checks the model once per frame until it returns a target. The
    /// stored target is cleared before the main role, if still present, transforms into it.
    /// </summary>
    private IEnumerator _Bianshen(QiYuBase qbase)
    {
        model.AskBianshen();
        while (true)
        {
            yield return 0;
            PackArena.ChArenaDetail tar = model.GetBianshenTarget();
            if (tar != null)
            {
                model.ClearLastBianshenAttrib();
                ObjBehaviour main = PluginMM.mainRole.GetMainRole();
                if (main != null)
                {
                    main.Bianshen(tar);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Applies each comma-separated buffer id in param to the target, in order, so "3,8" applies
    /// buffers 3 then 8. A nonzero target_id picks the nearest enemy and zero picks the main role;
    /// nothing happens if no target is found.
    /// </summary>
    private void _AddBuffer(QiYuBase qbase)
    {
        ObjBehaviour target = null;
        if (qbase.target_id != 0)
        {
            target = PluginMM.obj.FindNearestEnemy(PluginMM.mainRole.GetMainRole(), 10f); // 10: 同自动攻击找敌人的半径
        }
        else
        {
            target = PluginMM.mainRole.GetMainRole();
        }
        if (target != null)
        {
            string[] list = qbase.param.Split(',');
            if (list != null)
            {
                for (int i = 0; i < list.Length; i++)
                {
                    string id = list[i];
                    target.RecvAddBuffer(ConvertUtils.ToInt(id));
                }
            }
        }
    }

    /// <summary>
    /// Reads param as key/value pairs, so "5,2,7,0" gives {5:2, 7:0}. A trailing unpaired value is
    /// skipped by the i + 1 bound, and a repeated key keeps its last value.
    /// </summary>
    private void _ChangeSkillCd(QiYuBase qbase)
    {
        ObjBehaviour target = null;
        if (qbase.target_id != 0)
        {
            target = PluginMM.obj.FindNearestEnemy(PluginMM.mainRole.GetMainRole(), 10f); // 10: 同自动攻击找敌人的半径
        }
        else
        {
            target = PluginMM.mainRole.GetMainRole();
        }
        if (target != null)
        {
            Dictionary<int, int> change = new Dictionary<int, int>();
            // An empty or null param still reaches SetTmpCd, with an empty dictionary.
            if (!string.IsNullOrEmpty(qbase.param))
            {
                string[] list = qbase.param.Split(',');
                if (list != null)
                {
                    if (list.Length > 0)
                    {
                        for (int i = 0; i + 1 < list.Length; i += 2)
                        {
                            change[ConvertUtils.ToInt(list[i])] = ConvertUtils.ToInt(list[i + 1]);
                        }
                    }
                }
            }
            target.SetTmpCd(change);
        }
    }

    /// <summary>
    /// Works only when gang_id is above zero; otherwise it shows the qiyu_2 tip. Requests a gang
    /// member and polls each frame until one arrives, then clears it in the model.
    /// </summary>
    private IEnumerator _AddGangFriend(QiYuBase qbase)
    {
        ObjBehaviour target = PluginMM.mainRole.GetMainRole();
        if (target != null)
        {
            if (PluginMM.role.model.role.gang_id > 0)
            {
                model.AskGangFriend();
                while (true)
                {
                    yield return 0;
                    PackArena.ChArenaDetail tar = model.GetGangFriend();
                    if (tar != null)
                    {
                        model.ClearLastGangFriend();
                        // The member spawns as a local arena fighter at a random point around the
                        // main role, with radius argument 3, and takes the main role's camp.
                        UnityEngine.Vector3 pos = target.Data.pos;
                        UnityEngine.Vector2 tarpos = PluginMM.scene.GetRandomPos(pos.x, pos.z, 3f);
                        ObjBehaviour t = PluginMM.obj.model.AddLocalAreaner(tar, VectorUtils.VECTOR3(tarpos));

                        t.SetCamp(target.Data.zhenyin);
                        // A pet, when present, is placed around the spawned member rather than the
                        // main role, and also joins the main role's camp.
                        if (tar.arena_fight_ch_pet != null)
                        {
                            ObjBehaviour pet = PluginMM.obj.model.AddLocalAreanerPet(t, tar.arena_fight_ch_pet, PluginMM.scene.GetRandomPos(t.Data.pos.x, t.Data.pos.z, 3f), tar.kill_force, tar.level);
                            pet.SetCamp(target.Data.zhenyin);
                        }
                        break;
                    }
                }
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("qiyu_2"), false);
            }
        }
    }

    /// <summary>
    /// Spawns one tower monster matched to prof 1, 2 or 3, taken from the floor before
    /// now_babel_id. With now_babel_id 5 it reads floor 4; with 1 the value drops to 0 and only a
    /// tip is shown.
    /// </summary>
    private void AddMonsterFriend(QiYuBase qbase)
    {
        ObjBehaviour target = PluginMM.mainRole.GetMainRole();
        if (target != null)
        {
            int ch_prof = PluginMM.role.model.role.prof;
            int now_babel_id = 0;
            int monsterid = 0;
            if (PluginMM.babel.model.SelfInfo != null)
            {
                now_babel_id = PluginMM.babel.model.SelfInfo.now_babel_id;
            }
            else
            {
                // Without loaded babel info there is no floor to read, so no monster is spawned.
                return;
            }
            now_babel_id--;
            if (now_babel_id > 0)
            {
                entity.BabelBase bbase = DB.BabelBaseMap[now_babel_id];
                switch (ch_prof)
                {
                    case 1:
                        monsterid = bbase.montser_id_xuezu;
                        break;
                    case 2:
                        monsterid = bbase.montser_id_fashi;
                        break;
                    case 3:
                        monsterid = bbase.montser_id_zhanshi;
                        break;
                    // Any other prof leaves monsterid at 0, which is then looked up as is.
                    default:
                        break;
                }
                entity.MonsterBase mbase = DB.MonsterBaseMap[monsterid];
                UnityEngine.Vector3 pos = target.Data.pos;
                UnityEngine.Vector2 npos = PluginMM.scene.GetRandomPos(pos.x, pos.z, 3f);
                // The monster gets the main role as an argument, along with its facing and its
                // camp value.
                ObjBehaviour ob = PluginMM.obj.model.AddLocalMonster(npos.x, npos.y, 0, mbase, target, target.Data.direction, 0, target.Data.zhenyin);
            }
            else
            {
                BaseMM.notice.ShowTip("", false);
            }
        }
    }

    /// <summary>
    /// param holds a beast id then a count, so "12,3" spawns three of beast 12. Each beast gets its
    /// own random point near the main role and uses the role's aoi_id.
    /// </summary>
    private void AddBeastFriend(QiYuBase qbase)
    {
        ObjBehaviour target = PluginMM.mainRole.GetMainRole();
        if (target != null)
        {
            string[] arr = qbase.param.Split(',');
            int beastid = ConvertUtils.ToInt(arr[0]);
            int count = ConvertUtils.ToInt(arr[1]);
            // A count of zero or less spawns nothing.
            for(int i = 0; i < count; i++)
            {
                entity.BeastBase bbase = DB.BeastBaseMap[beastid];
                UnityEngine.Vector3 pos = target.Data.pos;
                UnityEngine.Vector2 npos = PluginMM.scene.GetRandomPos(pos.x, pos.z, 3f);
                ObjBehaviour beast = PluginMM.obj.model.AddLocalBeast(beastid, VectorUtils.VECTOR3(npos), target.Data.aoi_id, int.MaxValue, target, true);
            }
        }
    }
}
