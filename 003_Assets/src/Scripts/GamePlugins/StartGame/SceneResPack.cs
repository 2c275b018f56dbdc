/*
 * Builds the list of resources a scene needs and then loads them as asset bundles while reporting
 * progress. Callers first queue models, prefabs, animation clips and sounds through the Add
 * methods, which drop zero or empty ids and duplicates. LoadAll then loads the trigger bundle,
 * lets it add its own dependencies, totals the queue, and loads everything either one item after
 * another or as concurrent subtasks. Loaded bundles are kept for CollectResUse. When scene
 * creation is requested, one instance of each model and cacheable prefab is built into its cache.
 * GetLoaded and GetTotal add the scene bundle's progress to the queued resource counts.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using obj;
using resource;
using scenario;
using UnityEngine;

public class SceneResPack : IProgress
{
    /// <summary>
    /// True only on iOS when a current role exists with level above 1; the Add methods then skip
    /// most optional effects, sounds and extra roles.
    /// </summary>
    public static bool LessPreload
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            entity.Character ch = PluginMM.role.model.role;
            if(!BaseApp.IsIos)
                return false;

            return ch!=null && ch.level>1;
        }
    }

    private int _scene_id;
    private bool _is_create_scene;
    /// <summary>
    /// The scene bundle is requested in the constructor, so it starts loading before LoadAll runs;
    /// GetLoaded and GetTotal read it directly.
    /// </summary>
    private entity.SceneBase _scene_base;
    private SceneBundle2 _scene_bundle;
    public int scene_id { [MethodImpl(MethodImplOptions.NoInlining)] get { return _scene_id; } }
    public entity.SceneBase scene_base { [MethodImpl(MethodImplOptions.NoInlining)] get { return _scene_base; } }
    public SceneBundle2 scene_bundle { [MethodImpl(MethodImplOptions.NoInlining)] get { return _scene_bundle; } }
    private TriggerBundle _tri_bundle;
    public TriggerBundle tri_bundle { [MethodImpl(MethodImplOptions.NoInlining)] get { return _tri_bundle; } }

    /// <summary>
    /// Queues filled by the Add methods and read in order by the load coroutines.
    /// </summary>
    private List<int> _anim_res_ids;
    private List<PrefabInfo> _prefab_infos;
    private List<string> _ac_list;
    private List<int> _au_list;

    /// <summary>
    /// One queued prefab: its resource name plus the cache it goes to after loading, or NoCache for
    /// load-only.
    /// </summary>
    private class PrefabInfo
    {
        public PrefabType type;
        public string res_id;
    }
    /// <summary>
    /// _int_hash is shared by _AddAnimat and AddAudio, and _str_hash by AddPrefab and AddAnimClip,
    /// so an id or name already queued in one list is not queued again in the other.
    /// </summary>
    private HashSet<int> _int_hash;
    private HashSet<string> _str_hash;
    /// <summary>
    /// Holds the combined keys built in AddAoi, so each object type and base id pair is examined
    /// once.
    /// </summary>
    private HashSet<int> _aoi_hash;

    /// <summary>
    /// 0 before LoadAll, 1 while the trigger bundle loads, 2 once the resource total is fixed, 3
    /// when everything is loaded.
    /// </summary>
    private int _load_state;
    public bool IsDone { [MethodImpl(MethodImplOptions.NoInlining)] get { return _load_state == 3; } }
    public bool IsStart { [MethodImpl(MethodImplOptions.NoInlining)] get { return _load_state >= 2; } }

    /// <summary>
    /// _res_loaded counts finished queue items and _res_total is the queue size taken in LoadAll;
    /// entries added after that point are not counted in the total.
    /// </summary>
    private int _res_loaded;
    private int _res_total;
    /// <summary>
    /// Every bundle that finished loading, in completion order; used for CollectResUse and for the
    /// final trace count.
    /// </summary>
    private List<resource.BaseBundle> _loaded_bundles;

    private bool _is_fastest;
    /// <summary>
    /// When false, bundles are loaded but no GameObjects are built or cached.
    /// </summary>
    private bool _create_go;

    /// <summary>
    /// Only sets up state and requests the scene bundle; resources are queued by the Add methods
    /// and loaded by LoadAll.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SceneResPack(entity.SceneBase scene_base, bool is_fastest, bool is_create_scene)
    {
        _scene_base = scene_base;
        _scene_id = scene_base.id;
        _is_fastest = is_fastest;
        _is_create_scene = is_create_scene;
        _create_go = is_create_scene;
        _anim_res_ids = new List<int>();
        _prefab_infos = new List<PrefabInfo>();
        _ac_list = new List<string>();
        _au_list = new List<int>();
        _int_hash = new HashSet<int>();
        _str_hash = new HashSet<string>();
        _aoi_hash = new HashSet<int>();
        _loaded_bundles = new List<resource.BaseBundle>();
        _scene_bundle = BundleManager.GetSceneBundle(scene_base.res_name, is_fastest);
        _tri_bundle = new TriggerBundle(scene_base);
    }

    /// <summary>
    /// Passes info to each bundle loaded so far and then to the scene bundle, so it reflects only
    /// what has finished loading when called.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CollectResUse(ResUseInfo info)
    {
        if (_loaded_bundles != null)
        {
            foreach (resource.BaseBundle bundle in _loaded_bundles)
            {
                bundle.CollectResUse(info);
            }
        }
        if (_scene_bundle != null)
        {
            ((resource.BaseBundle)_scene_bundle).CollectResUse(info);
        }
    }

    /// <summary>
    /// Queues a model resource id, ignoring 0 and any id already in _int_hash.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _AddAnimat(int res_id)
    {
        if (res_id == 0)
            return;

        if (!_int_hash.Add(res_id))
            return;

        _anim_res_ids.Add(res_id);
    }

    /// <summary>
    /// Queues a prefab by resource name, ignoring null, empty and names already in _str_hash; the
    /// first type given for a name is kept.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddPrefab(PrefabType type, string res_id)
    {
        if (string.IsNullOrEmpty(res_id))
            return;

        if (!_str_hash.Add(res_id))
            return;

        {
            PrefabInfo info = new PrefabInfo();
            info.type = type;
            info.res_id = res_id;
            _prefab_infos.Add(info);
        }
    }

    /// <summary>
    /// Queues an animation clip file name, with the same empty and duplicate filtering as
    /// AddPrefab, through the shared _str_hash.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddAnimClip(string fname)
    {
        if (string.IsNullOrEmpty(fname))
            return;

        if (!_str_hash.Add(fname))
            return;

        _ac_list.Add(fname);
    }

    /// <summary>
    /// A null file name from GetRoleCustomAnimFileName means nothing is queued.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddRoleCustomAnimClip(int res_id, string post_fix)
    {
        string fname = obj.ObjAnimUtils.GetRoleCustomAnimFileName(res_id, post_fix);
        if (fname == null)
            return;

        AddAnimClip(fname);
    }

    /// <summary>
    /// Queues a sound id, ignoring 0 and ids already in _int_hash.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddAudio(int id)
    {
        if (id==0)
            return;

        if (!_int_hash.Add(id))
            return;

        _au_list.Add(id);
    }

    /// <summary>
    /// Queues skill effects for profession prof, plus hit sounds, the wound clip and the extra
    /// profession 2 or 3 resources unless LessPreload is set. res_id is the model id whose attack
    /// clips are queued; with 0, as AddBasicRes passes for other professions, no model clips are
    /// added.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddRole(int prof, int res_id = 0)
    {
        entity.Character ch = PluginMM.role.model.role;
        int level = ch != null ? ch.level : 1;

        // 添加技能
        foreach (entity.SkillBase sbase in DB.SkillBaseList)
        {
            // At level 1, including when there is no role, every skill of the profession is queued
            // whatever its open_level; at level 30 a skill with open_level 40 is skipped.
            if (level != 1 && sbase.open_level>level)
                continue;

            if (sbase.prof != prof)
                continue;

            if (string.IsNullOrEmpty(sbase.client_effect))
                continue;

            _AddSkillRes(sbase.client_effect, res_id);
        }

        if (LessPreload == false)
        {
            foreach (HitSoundConfig c in DB.HitSoundConfigList)
            {
                AddAudio(c.sound_id);
            }
        }

        if (LessPreload == false && res_id > 0)
        {
            AddAnimClip(ObjAnimUtils.GetNpcAnimFileName(res_id, ObjAnimType.Wound, "", 0));
        }

        // The profession-specific block below runs only when LessPreload is false.
        if (LessPreload)
            return;

        if (prof == 2)
        {
            _AddAnimat(3108005);
            _AddSkillRes("SkillPackage_3108005_20", 3108005);
            AddAnimClip(ObjAnimUtils.GetNpcAnimFileName(3108005, ObjAnimType.Idle));
            AddAnimClip(ObjAnimUtils.GetNpcAnimFileName(3108005, ObjAnimType.Run));
            AddAnimClip(ObjAnimUtils.GetNpcAnimFileName(3108005, ObjAnimType.Combatidle));

            AddPrefab(PrefabType.SimpleEffect, "SceneTeleportIn");
            AddPrefab(PrefabType.SimpleEffect, "SceneTeleportOut");

            _AddAnimat(3108001);
            _AddAnimat(3108002);
            _AddAnimat(3108003);

            _AddSkillRes("SkillPackage_3108001_20", 3108001);
            _AddSkillRes("SkillPackage_3108002_20", 3108002);
            _AddSkillRes("SkillPackage_3108003_20", 3108003);

            AddAnimClip(ObjAnimUtils.GetNpcAnimFileName(3108001, ObjAnimType.Idle));
            AddAnimClip(ObjAnimUtils.GetNpcAnimFileName(3108001, ObjAnimType.Combatidle));
            AddAnimClip(ObjAnimUtils.GetNpcAnimFileName(3108002, ObjAnimType.Idle));
            AddAnimClip(ObjAnimUtils.GetNpcAnimFileName(3108002, ObjAnimType.Combatidle));
            AddAnimClip(ObjAnimUtils.GetNpcAnimFileName(3108003, ObjAnimType.Idle));
            AddAnimClip(ObjAnimUtils.GetNpcAnimFileName(3108003, ObjAnimType.Combatidle));

            AddPrefab(PrefabType.SimpleEffect, "N_HongkaishanjianONGround");
            AddPrefab(PrefabType.SimpleEffect, "");
        }
        else if (prof == 3)
        {
            AddAudio(23002);
        }
    }

    /// <summary>
    /// Queues the pet's model, the skill effects for its skill and its idle, run and combat idle
    /// clips. DB lookups are by indexer, so the pet and skill ids are expected to be present.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddPet(entity.ChPet pet)
    {
        entity.PetBase pbase = DB.PetBaseMap[pet.pet_id];

        _AddAnimat(pbase.res_id);

        entity.SkillBase sbase = DB.SkillBaseMap[pbase.skill_id];
        if (!string.IsNullOrEmpty(sbase.client_effect))
        {
            _AddSkillRes(sbase.client_effect, pbase.res_id);
        }
        else if (pbase.res_id != 0)
        {
            // With no client_effect on the skill, the name is built from the model id, e.g. res_id
            // 5001 gives "SkillPackage_5001_20".
            string config_name = string.Format("SkillPackage_{0}_20", pbase.res_id);
            _AddSkillRes(config_name, pbase.res_id);
        }

        AddAnimClip(ObjAnimUtils.GetNpcAnimFileName(pbase.res_id, ObjAnimType.Idle));
        AddAnimClip(ObjAnimUtils.GetNpcAnimFileName(pbase.res_id, ObjAnimType.Run));
        AddAnimClip(ObjAnimUtils.GetNpcAnimFileName(pbase.res_id, ObjAnimType.Combatidle));
    }

    /// <summary>
    /// Queues the scene's AOI objects whose caller_prof is 0 or the role's profession; does nothing
    /// without a role, and any exception while reading the list is passed to
    /// MyExpception.HandleException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddSceneAoi()
    {
        entity.Character ch = PluginMM.role.model.role;
        if (ch==null)
            return;

        try
        {
            var aoi_list = DBUtils.GetSceneAoiListBySceneId(_scene_base.id);
            foreach (entity.SceneAoi aoi in aoi_list)
            {
                bool is_able = aoi.caller_prof==0 || aoi.caller_prof==ch.prof;
                if (is_able == false)
                    continue;

                // item_type is passed as 0, so AOI items from this path are skipped by AddAoi's
                // item_type check.
                AddAoi(aoi.type, 0, aoi.class_id);
            }
        }
        catch(System.Exception e)
        {
            MyExpception.HandleException(e);
        }
    }

    /// <summary>
    /// Queues the resources for one AOI object, depending on its type and on whether the scene is a
    /// PK scene: monsters and traps only in PK scenes, NPCs and transmit points only outside them.
    /// Unlisted types queue nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddAoi(int aoi_type, int item_type, int base_id)
    {
        // Combines id and type into one key, e.g. base_id 100 and aoi_type 3 give 3203; keys stay
        // distinct while aoi_type is below 32.
        int key = base_id*32 + aoi_type;
        if (!_aoi_hash.Add(key))
            return;

        // The key is already stored before any case filters, so a pair skipped here is not
        // examined again on a later call.
        bool is_pk = PluginMM.scene.IsPkScene2(_scene_base);

        switch (aoi_type)
        {
        case entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER:
            {
                if (is_pk)
                {
                    _AddMonster(DB.MonsterBaseMap[base_id]);
                }
                break;
            }
        case entity.AoiObjectType.AOI_OBJECT_TYPE_ID_TRAP:
            {
                // Traps and items are skipped when LessPreload is set or the scene is not a PK
                // scene.
                if (LessPreload || !is_pk)
                    return;

                entity.TrapBase tbase = DB.TrapBaseMap[base_id];
                if(tbase==null)
                {
                    Log.LogError("AoiType.Trap: base_id={0} not found in TrapBaseMap!", base_id);
                    return;
                }
                AddPrefab(PrefabType.NoCache, tbase.res_id.ToString());
                break;
            }
        case entity.AoiObjectType.AOI_OBJECT_TYPE_ID_ITEM:
            {
                if (LessPreload || !is_pk)
                    return;

                // Only items with item_type 3 are looked up in SceneBufferBaseMap.
                if (item_type != 3)
                    return;

                entity.SceneBufferBase sbb = DB.SceneBufferBaseMap[base_id];
                if(sbb==null)
                {
                    Log.LogError("AoiType.SceneBuffer: base_id={0} not found in SceneBufferBaseMap!", base_id);
                    return;
                }
                _AddAnimat(sbb.res_id);

                if (base_id == 1023 || base_id == 1025 || base_id == 1026)
                {
                    AddPrefab(PrefabType.NoCache, "fx_scene_jinrukouPuZuo_B_01_BuyOut");
                    AddPrefab(PrefabType.NoCache, "fx_scene_jinrukouPuZuo_B_BuyIn");
                    AddPrefab(PrefabType.NoCache, "ItemNode");
                }
                break;
            }
        case entity.AoiObjectType.AOI_OBJECT_TYPE_ID_NPC:
            {
                if (LessPreload || is_pk)
                    return;

                entity.NpcBase nbase = DB.NpcBaseMap[base_id];
                if(nbase==null)
                    return;

                _AddAnimat(nbase.res_id);
                break;
            }
        case entity.AoiObjectType.AOI_OBJECT_TYPE_ID_TRANSMIT:
            {
                if (is_pk)
                    return;

                entity.TransferDotBase tdbase = DB.TransferDotBaseMap[base_id];
                if (tdbase != null && ObjUtils.IsTransmitHasAppear(tdbase))
                {
                    _AddAnimat(tdbase.res_id);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Queues a monster's model, then, unless LessPreload, its effects, skill resources, skill AI
    /// resources and the wound, idle, combat idle, run and die clips. A null base is ignored.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _AddMonster(entity.MonsterBase mbase)
    {
        if (mbase==null)
            return;

        _AddAnimat(mbase.res_id);

        // With LessPreload only the model is queued.
        if (LessPreload)
            return;

        AddPrefab(PrefabType.SimpleEffect, mbase.appear_texiao);

        if (mbase.dead_texiao_type > 0)
        {
            AddPrefab(PrefabType.NoCache, mbase.dead_texiao_type.ToString());
        }

        if (mbase.attach_effect_id > 0)
        {
            AddPrefab(PrefabType.NoCache, mbase.attach_effect_id.ToString());
        }

        if (mbase.skill_id != 0)
        {
            _AddMonsterSkillRes(mbase);
        }

        if(mbase.ai_ids!=null)
        {
            foreach (int sai_id in mbase.ai_ids)
            {
                // Each AI id is looked up in MonsterSkillAiMap; a missing entry is logged and
                // skipped.
                entity.MonsterSkillAi msai = DB.MonsterSkillAiMap[ConvertUtils.ToInt(sai_id.ToString())];
                if(msai==null)
                {
                    Log.LogError("_AddMonster: sai_id={0} not found in MonsterSkillAi!", sai_id);
                    continue;
                }

                if (!string.IsNullOrEmpty(msai.prepare_partice))
                {
                    AddPrefab(PrefabType.SimpleEffect, msai.prepare_partice);
                }

                if (msai.play_skill_id > 0)
                {
                    entity.SkillBase play_skill = DB.SkillBaseMap[msai.play_skill_id];
                    // Skills with move_type 5 add no skill resources. The rest add their effects
                    // without sound, and their level 1 detail can name further monsters, traps and
                    // a scene event; named monsters go back through _AddMonster with the same
                    // steps.
                    if (play_skill != null && play_skill.move_type != 5)
                    {
                        _AddSkillRes(play_skill.client_effect, mbase.res_id, false);

                        try
                        {
                            // Errors while reading the skill detail are logged, and the loop goes
                            // on to the prepare animation.
                            entity.SkillDetail detail = DB.SkillDetailDict[msai.play_skill_id][1];

                            if (detail.monsters != null)
                            {
                                foreach (Hashtable monster in detail.monsters)
                                {
                                    int monster_id = System.Convert.ToInt32(monster[""]);
                                    if (monster_id > 0)
                                    {
                                        _AddMonster(DB.MonsterBaseMap[monster_id]);
                                    }
                                }
                            }

                            if (detail.traps != null)
                            {
                                foreach (Hashtable trap in detail.traps)
                                {
                                    int trap_id = System.Convert.ToInt32(trap[""]);
                                    if (trap_id > 0)
                                    {
                                        entity.TrapBase tbase = DB.TrapBaseMap[trap_id];
                                        AddPrefab(PrefabType.NoCache, tbase.res_id.ToString());
                                    }
                                }
                            }

                            if (detail.scene_event != null && detail.scene_event.Count > 0)
                            {
                                Hashtable scene_event = detail.scene_event;
                                switch (System.Convert.ToInt32(scene_event[""]))
                                {
                                case 1:
                                    int effect_id = System.Convert.ToInt32(scene_event[""]);
                                    if (effect_id > 0)
                                    {
                                        AddPrefab(PrefabType.SimpleEffect, effect_id.ToString());
                                    }
                                    break;
                                case 2:
                                    AddPrefab(PrefabType.SimpleEffect, "");
                                    break;
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            Log.LogError("", ex.Message);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(msai.prepare_anim))
                {
                    string attack_fname = ObjAnimUtils.GetNpcAnimFileName(mbase.res_id, ObjAnimType.Attack, msai.prepare_anim);
                    AddAnimClip(attack_fname);
                }
            }
        }

        // Tries wound types 0 to 9 and queues a clip for each type that gives a non-empty file
        // name for this model.
        for (int i = 0; i <= 9; i++)
        {
            string wound = ObjAnimUtils.GetWoundAnimFileName(mbase.res_id, (BuildDefine.WoundType)i);
            if (string.IsNullOrEmpty(wound))
                continue;

            AddAnimClip(ObjAnimUtils.GetNpcAnimFileName(mbase.res_id, ObjAnimType.Wound, wound));
        }

        string fname = ObjAnimUtils.GetNpcAnimFileName(mbase.res_id, ObjAnimType.Idle);
        AddAnimClip(fname);

        fname = ObjAnimUtils.GetNpcAnimFileName(mbase.res_id, ObjAnimType.Combatidle);
        AddAnimClip(fname);

        fname = ObjAnimUtils.GetNpcAnimFileName(mbase.res_id, ObjAnimType.Run);
        AddAnimClip(fname);

        fname = ObjAnimUtils.GetNpcAnimFileName(mbase.res_id, ObjAnimType.Die);
        AddAnimClip(fname);
    }

    /// <summary>
    /// Queues the monster's own skill config without its sound, plus two shared attack effects.
    /// Monster sort ids 7, 9 and 10 queue nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _AddMonsterSkillRes(entity.MonsterBase mbase)
    {
        if (mbase.monster_sort_id == 7 || mbase.monster_sort_id == 9 || mbase.monster_sort_id == 10)
            return;

        entity.SkillBase sbase = DB.SkillBaseMap[mbase.skill_id];
        string skill_config_name = sbase.client_effect;

        // An empty client_effect falls back to a name from the model id, e.g. res_id 1234 gives
        // "SkillPackage_1234_20".
        if (string.IsNullOrEmpty(skill_config_name) && mbase.res_id != 0)
        {
            skill_config_name = string.Format("SkillPackage_{0}_20", mbase.res_id);
        }

        // "Monster_default" is likewise replaced by a per-model name, e.g. "Monster_1234_20".
        if (skill_config_name == "Monster_default" && mbase.res_id != 0)
        {
            skill_config_name = string.Format("Monster_{0}_20", mbase.res_id);
        }

        _AddSkillRes(skill_config_name, mbase.res_id, false);

        AddPrefab(PrefabType.SimpleEffect, "N_Monster_Attack");
        AddPrefab(PrefabType.SimpleEffect, "N_Monster_Fire");
    }

    /// <summary>
    /// Public entry point to the skill resource queue; it always keeps the skill sound.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddSkillRes(string config_name, int res_id = 0)
    {
        _AddSkillRes(config_name, res_id);
    }

    /// <summary>
    /// Reads the named skill config and queues its sound, the attacker clip for res_id, and the
    /// attacker and hit effects of each particle frame; an empty name or unknown config queues
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _AddSkillRes(string config_name, int res_id = 0, bool add_sound = true)
    {
        if (string.IsNullOrEmpty(config_name))
            return;

        BuildDefine.SkillConfig config = SkillConfigManager.GetSkillConfig(config_name);
        if (config == null)
            return;

        if (LessPreload == false)
        {
            if (add_sound && config.sound_id > 0)
            {
                AddAudio(config.sound_id);
            }
        }

        // The attack clip needs a positive model id, since its file name is built from res_id.
        if (res_id > 0 && config.skill_phrase != null)
        {
            string attacker_anim = config.skill_phrase.attacker_anim;
            if (!string.IsNullOrEmpty(attacker_anim))
            {
                AddAnimClip(ObjAnimUtils.GetNpcAnimFileName(res_id, ObjAnimType.Attack, attacker_anim));
            }
        }

        if (config.skill_phrase == null || config.skill_phrase.partical_list == null)
            return;

        foreach (BuildDefine.SkillFrameInfo partical in config.skill_phrase.partical_list)
        {
            if (!string.IsNullOrEmpty(partical.attackerEffect))
            {
                AddPrefab(PrefabType.SimpleEffect, partical.attackerEffect);
            }
            // Hit effects are queued only for frames that show the hit animation.
            if (partical.showHitAnim && !string.IsNullOrEmpty(partical.hitEffect))
            {
                AddPrefab(PrefabType.SimpleEffect, partical.hitEffect);
            }
        }
    }

    /// <summary>
    /// Queues the resources every scene needs: fixed effects and attachments, the current role and,
    /// unless LessPreload, its fighting pet. With add_pk_res it also queues the task NPC resources,
    /// and with add_other_role the skills of the other professions.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddBasicRes(bool add_pk_res, bool add_other_role)
    {
        SceneResPack pack = this;
        pack.AddPrefab(PrefabType.TmpAppear, "ROLE_APPEAR");
        pack.AddPrefab(PrefabType.Attachment, "Attachment_NPCboss");
        pack.AddPrefab(PrefabType.Attachment, "Attachment_camp");
        pack.AddPrefab(PrefabType.SimpleEffect, "fx_scene_qishou1");
        pack.AddPrefab(PrefabType.SimpleEffect, "fx_Detonation1");

        entity.Character ch = PluginMM.role.model.role;
        if (ch != null)
        {
            int resId = ObjUtils.GetRoleResId(0, ch.gender, ch.prof, 0, false, 0);
            pack.AddRole(ch.prof, resId);
        }

        if (LessPreload == false)
        {
            entity.ChPet fight_pet = PluginMM.pet.model.GetFightPet(true);
            if (fight_pet != null)
            {
                pack.AddPet(fight_pet);
            }
        }

        if (add_pk_res && LessPreload == false)
        {
            pack.AddPrefab(PrefabType.NoCache, "NPC1_2");
            pack.AddPrefab(PrefabType.NoCache, "NPC1_0");
            pack.AddPrefab(PrefabType.Attachment, "Attachment_need_task");
            pack.AddPrefab(PrefabType.SimpleEffect, "fx_scene_taskNPC");
        }

        if (!add_other_role)
            return;

        // Professions 1 to 3 other than the role's own; for prof 2 this calls AddRole(1, 0) and
        // AddRole(3, 0). AddRole with LessPreload set adds only skill effects.
        for (int i = 1; i <= 3; i++)
        {
            if (ch != null && i == ch.prof)
                continue;

            pack.AddRole(i, 0);
        }
    }

    /// <summary>
    /// Trace output is collected only if logging is enabled when TraceStart runs; otherwise _sb
    /// stays null and the Trace calls do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TraceStart()
    {
        if (Log.Enable == false)
            return;

        _sb = new StringBuilder();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Trace(string fmt, params object[] args)
    {
        if (_sb == null)
            return;

        _sb.AppendFormat(fmt, args);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TraceWithTime(float time_start, string fmt, params object[] args)
    {
        if (_sb == null)
            return;

        _sb.AppendFormat(fmt, args);
        // Appends the start time and the unscaled time elapsed since it.
        _sb.AppendFormat("time_start={0} used_time={1}\n", time_start, Time.unscaledTime-time_start);
    }

    /// <summary>
    /// Writes the collected trace as one log entry and clears the buffer.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TraceEnd()
    {
        if (_sb == null)
            return;

        Log.LogInfo(_sb.ToString());
        _sb = null;
    }

    private StringBuilder _sb;

    /// <summary>
    /// Coroutine that runs the whole load; IsStart and IsDone follow _load_state as it advances.
    /// Call it once, after the Add calls that should be counted.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IEnumerator LoadAll()
    {
        _load_state = 1;

        float time_start = Time.unscaledTime;
        TraceStart();
        TraceWithTime(time_start, "scene_id={0} is_fastest={1} is_create_scene={2}\n", this.scene_base.id, _is_fastest, _is_create_scene);

        float time_start2 = Time.unscaledTime;
        _tri_bundle.StartLoad();

        // The trigger bundle has to finish first because CollectDepends can add more entries to
        // the queues.
        while (_tri_bundle.IsDone == false)
        {
            yield return null;
        }

        if (_tri_bundle.HasScript)
        {
            _tri_bundle.CollectDepends(this);
        }
        TraceWithTime(time_start2, "_tri_bundle Finish.");

        _load_state = 2;

        _res_loaded = 0;
        // Fixes the total from all four queues, e.g. 12 models, 30 prefabs, 40 clips and 8 sounds
        // give 90.
        _res_total = _anim_res_ids.Count + _prefab_infos.Count + _ac_list.Count + _au_list.Count;

        time_start2 = Time.unscaledTime;
        // Smooth loading runs one item at a time; fastest loading starts all items as subtasks.
        if (!_is_fastest)
        {
            yield return Task.Call(_LoadOthers_Smooth());
        }
        else
        {
            yield return Task.Call(_LoadOthers_Fastest());
        }
        TraceWithTime(time_start2, "");

        _load_state = 3;

        Trace("res_loaded={0} res_total={1} used_time={2}", _loaded_bundles.Count, _res_total, Time.unscaledTime-time_start);

        TraceEnd();
    }

    /// <summary>
    /// Loads each queued item in turn, waiting for it to finish, and yields an extra frame whenever
    /// FrameTime reports the frame budget is used up.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _LoadOthers_Smooth()
    {
        for (int i = 0; i < _anim_res_ids.Count; i++)
        {
            yield return Task.Call(_LoadAnimat(_anim_res_ids[i]));

            if (FrameTime.IsFrameTimeout)
                yield return null;
        }

        foreach (PrefabInfo info in _prefab_infos)
        {
            yield return Task.Call(_LoadPrefab(info));

            if (FrameTime.IsFrameTimeout)
                yield return null;
        }

        foreach (string fname in _ac_list)
        {
            yield return Task.Call(_LoadAnimClip(fname));

            if (FrameTime.IsFrameTimeout)
                yield return null;
        }

        if (BaseApp.config.sound_enable)
        {
            foreach (int sound_id in _au_list)
            {
                yield return Task.Call(_LoadSound(sound_id));

                if (FrameTime.IsFrameTimeout)
                    yield return null;
            }
        }
        else
        {
            // With sound off, the queued sounds are counted as loaded so _res_loaded can still
            // reach _res_total.
            _res_loaded += _au_list.Count;
        }
    }

    /// <summary>
    /// Starts a subtask per item without waiting, yielding a frame whenever DownloadManager reports
    /// too many new items this frame, then waits until no subtask is running.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _LoadOthers_Fastest()
    {
        for (int i = 0; i < _anim_res_ids.Count; i++)
        {
            Task.RunSubTask(_LoadAnimat(_anim_res_ids[i]));

            if (DownloadManager.IsTooManyNewItemsThisFrame)
                yield return null;
        }

        foreach (PrefabInfo info in _prefab_infos)
        {
            Task.RunSubTask(_LoadPrefab(info));

            if (DownloadManager.IsTooManyNewItemsThisFrame)
                yield return null;
        }

        foreach (string fname in _ac_list)
        {
            Task.RunSubTask(_LoadAnimClip(fname));

            if (DownloadManager.IsTooManyNewItemsThisFrame)
                yield return null;
        }

        if (BaseApp.config.sound_enable)
        {
            foreach (int sound_id in _au_list)
            {
                Task.RunSubTask(_LoadSound(sound_id));

                if (DownloadManager.IsTooManyNewItemsThisFrame)
                    yield return null;
            }
        }
        else
        {
            // Same sound-off accounting as the smooth path.
            _res_loaded += _au_list.Count;
        }

        while (Task.IsSubTaskRuning())
        {
            yield return null;
        }
    }

    /// <summary>
    /// Switches the id to its low quality model, waits for the bundle, records it and, when objects
    /// are created, builds one instance and caches it under the switched id.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _LoadAnimat(int res_id)
    {
        res_id = ObjUtils.GetModelQualityResId(res_id, ObjModelQuality.Low);
        resource.BaseBundle bundle = ObjUtils.GetAnimBundle(res_id, _is_fastest);

        while (!bundle.IsDone)
        {
            yield return null;
        }

        _loaded_bundles.Add(bundle);
        _res_loaded++;

        if (_create_go == false)
            yield break;

        // Runs once, so exactly one instance is built and cached per model.
        for (int i = 0; i < 1; i++)
        {
            GameObject go = bundle.Build() as GameObject;
            if (go != null)
            {
                ObjPart.AddToCache(res_id, go);
            }
        }
    }

    /// <summary>
    /// Waits for the prefab bundle and records it; unless creation is off or the type is NoCache,
    /// it builds one instance, activates it and caches it by resource name.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _LoadPrefab(PrefabInfo info)
    {
        string res_name = PrefabBundle.GetResName(info.res_id);
        PrefabBundle pbundle = BundleManager.GetBundle<PrefabBundle>(res_name, _is_fastest);

        while (!pbundle.IsDone)
        {
            yield return null;
        }

        _loaded_bundles.Add(pbundle);
        _res_loaded++;

        if (_create_go == false || info.type == PrefabType.NoCache)
            yield break;

        for (int i = 0; i < 1; i++)
        {
            GameObject go = pbundle.Build() as GameObject;
            if (go != null)
            {
                go.SetActive(true);
                AddToCache(info.type, res_name, go);
            }
        }
    }

    /// <summary>
    /// Animation clips are only loaded and recorded; nothing is built from them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _LoadAnimClip(string fname)
    {
        AnimClipBundle cbundle = BundleManager.GetBundle<AnimClipBundle>(fname, _is_fastest);

        while (!cbundle.IsDone)
        {
            yield return null;
        }

        _loaded_bundles.Add(cbundle);
        _res_loaded++;
    }

    /// <summary>
    /// Sounds are loaded by the name AudioBundle derives from the id and are recorded like the
    /// other bundles.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _LoadSound(int sound_id)
    {
        string res_name = AudioBundle.GetResName(sound_id);
        AudioBundle bundle = BundleManager.GetBundle<AudioBundle>(res_name, _is_fastest);

        while (!bundle.IsDone)
        {
            yield return null;
        }

        _loaded_bundles.Add(bundle);
        _res_loaded++;
    }

    /// <summary>
    /// Sends a built prefab to the cache for its type; any type other than SimpleEffect, Attachment
    /// or TmpAppear throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static private void AddToCache(PrefabType type, object res_name, object go)
    {
        switch (type)
        {
        case PrefabType.SimpleEffect:
            SimpleEffect.AddToCache((string)res_name,(GameObject)go);
            break;
        case PrefabType.Attachment:
            Attachment.AddToCache((string)res_name,(GameObject)go);
            break;
        case PrefabType.TmpAppear:
            ObjAppear.AddToCache((GameObject)go);
            break;
        default:
            throw new System.Exception("not support prefab type= " + type);
        }
    }

    /// <summary>
    /// Loaded progress is the scene bundle's loaded amount plus finished queue items, e.g. 0.5 plus
    /// 10 gives 10.5.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public float GetLoaded()
    {
        float part1 = ((resource.BaseBundle)_scene_bundle).GetLoaded();
        float part2 = _res_loaded;
        float ret = part1+part2;
        return ret;
    }

    /// <summary>
    /// Matches GetLoaded: the scene bundle total plus the queue total, e.g. 1 plus 40 gives 41,
    /// before LoadAll fixes the queue total, it adds 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public float GetTotal()
    {
        float part1 = ((resource.BaseBundle)_scene_bundle).GetTotal();
        float part2 = _res_total;
        float ret = part1+part2;
        return ret;
    }
}
