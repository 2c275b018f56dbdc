/*
 * Keeps the client-side state of a chapter-and-stage game mode: per-chapter pass progress, entry
 * counts, the current stage's info, and the equipment drops planned for each monster. OnAppInit
 * registers a receive handler for six server opcodes. Each handler overwrites the matching state
 * and then raises its event, while the Send methods build and send the request packets. Chapters
 * are always rebuilt from DB.HHJChapterBaseList, so local config decides which chapters exist and
 * server data only fills in progress. The open and pass checks read _chapters_map together with DB
 * tables, so their answers depend on which chapter data was last loaded.
 */
using System;
using entity;
using System.Collections;
using System.Collections.Generic;
using PackHHJTollgate;

internal class DHHTollgateModel : Model {
    public DHHTollgateControl control;

    public List<entity.HHJChapter> ChapterList { get { return _chapter_list; } }
    List<entity.HHJChapter> _chapter_list = new List<entity.HHJChapter>();

    public Dictionary<int, entity.HHJChapter> ChaptersMap { get { return _chapters_map; } }
    Dictionary<int, entity.HHJChapter> _chapters_map = new Dictionary<int, entity.HHJChapter>();
    /// <summary>
    /// Set only at the end of RecvChapterAll and cleared in OnRestart; while true,
    /// SendGetChapterAll sends nothing, so the full chapter list is requested at most once per
    /// restart.
    /// </summary>
    public bool is_recv_chapters;

    /// <summary>
    /// The three counters are written only by RecvTollgateTimes and reset by OnRestart;
    /// GetLeaveTimes combines them.
    /// </summary>
    public int buyed_times;
    public int used_times;
    public int free_times;

    public long enter_tollgte_mtime;

    public PackHHJTollgate.HHJTollgate CurTollgateInfo { get { return _cur_tollaget_info; } }
    PackHHJTollgate.HHJTollgate _cur_tollaget_info;

    public List<int> sel_fruit_types = new List<int>();

    /// <summary>
    /// Keyed by scene AOI id and filled by GenDropEquipMonsterIds; each value holds an equip id and
    /// how many units that monster was assigned.
    /// </summary>
    public Dictionary<int, EquipItem> monster_drop_equip_dic = new Dictionary<int, EquipItem>();
    public Dictionary<int, int> now_drop_equip_num_dic = new Dictionary<int, int>();

    /// <summary>
    /// Each event has a private delegate field behind explicit add/remove accessors, so only this
    /// class can raise it; every raise site checks the field for null first.
    /// </summary>
    event Action _OnChapterListUpdate;
    public event Action OnChapterListUpdate { add { _OnChapterListUpdate += value; } remove { _OnChapterListUpdate -= value; } }

    event Action _OnTollgateTimesUpdate;
    public event Action OnTollgateTimesUpdate { add { _OnTollgateTimesUpdate += value; } remove { _OnTollgateTimesUpdate -= value; } }

    event Action<int> _OnChapterUpdate;
    public event Action<int> OnChapterUpdate { add { _OnChapterUpdate += value; } remove { _OnChapterUpdate -= value; } }

    event Action _OnGetTollgateInfo;
    public event Action OnGetTollgateInfo { add { _OnGetTollgateInfo += value; } remove { _OnGetTollgateInfo -= value; } }

    event Action<int, Hashtable> _OnRaidOK;
    public event Action<int, Hashtable> OnRaidOK { add { _OnRaidOK += value; } remove { _OnRaidOK -= value; } }

    public override void OnAppInit()
    {
        // Each registration pairs a server opcode with its handler and packet type; handlers cast
        // the object they receive to that type.
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_HHJ_TOLLGATE_CHAPTER_UPDATE, RecvChapterUpdate, typeof(M2C_HHJ_TOLLGATE_CHAPTER_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET, RecvChapterAll, typeof(M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_HHJ_TOLLGATE_TIMES, RecvTollgateTimes, typeof(M2C_HHJ_TOLLGATE_TIMES));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_HHJ_TOLLGATE_RAID, RecvTollgateRaidOK, typeof(M2C_HHJ_TOLLGATE_RAID));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_HHJ_TOLLGATE_FINISH, RecvTollgateFinish, typeof(M2C_HHJ_TOLLGATE_FINISH));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_HHJ_TOLLGATE_INFO_GET, RecvTollgateInfo, typeof(M2C_HHJ_TOLLGATE_INFO_GET));

    }

    /// <summary>
    /// Builds one unpassed, empty-progress chapter per config row, giving the check methods a valid
    /// map before any server data arrives; OnRestart uses it to reset.
    /// </summary>
    public void InitChapters()
    {
        _chapter_list.Clear();
        _chapters_map.Clear();
        foreach (HHJChapterBase chapter_base in DB.HHJChapterBaseList)
        {
            entity.HHJChapter chapter = new entity.HHJChapter();
            chapter.chapter_id = chapter_base.id;
            chapter.pass_scene_ids = new List<int>();
            chapter.is_all_pass = 0;
            _chapter_list.Add(chapter);
            _chapters_map[chapter.chapter_id] = chapter;
        }

        // Both the list and the map hold the same chapter objects, so sorting the list by
        // chapter_id does not affect map lookups.
        _chapter_list.Sort(ChapterListSortCmp);
    }

    /// <summary>
    /// Resets the per-session state. It leaves now_drop_equip_num_dic and sel_fruit_types
    /// untouched; those are cleared through ClearNowDropEquipNumDic and the fruit-type load/set
    /// methods.
    /// </summary>
    public override void OnRestart()
    {
        InitChapters();
        is_recv_chapters = false;
        buyed_times = 0;
        used_times = 0;
        free_times = 0;
        _cur_tollaget_info = null;
        enter_tollgte_mtime = 0;
        monster_drop_equip_dic.Clear();
    }

    public void ClearNowDropEquipNumDic()
    {
        now_drop_equip_num_dic.Clear();
    }

    public void ClearCurTollgateInfo()
    {
        _cur_tollaget_info = null;
    }

    public void SendGetChapterAll()
    {
        if (!is_recv_chapters)
        {
            C2M_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET pack = new C2M_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET();
            PluginApp.network.SendProbuf(OpCodes_C2S.C2M_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET, pack);
        }
    }

    void RecvChapterAll(object obj)
    {
        M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET pack = (M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET)obj;
        Dictionary<int, PackHHJTollgate.HHJChapter> pack_chapters_map = new Dictionary<int, PackHHJTollgate.HHJChapter>();
        // A null packet or chapter array is treated as "no server progress", so every config
        // chapter falls through to the default branch below.
        bool is_init = pack == null || pack.arr_ch_chapter == null;

        if (!is_init)
        {
            foreach (PackHHJTollgate.HHJChapter ch_chapter in pack.arr_ch_chapter)
            {
                // Indexing by chapter_id means a duplicated id in the packet keeps only the last
                // entry.
                pack_chapters_map[ch_chapter.chapter_id] = ch_chapter;
            }
        }

        _chapter_list.Clear();
        _chapters_map.Clear();

        // Iterating the config list rather than the packet means any server chapter without a
        // config row is dropped, and any config chapter the server omitted still appears,
        // unpassed.
        foreach (HHJChapterBase base_chapter in DB.HHJChapterBaseList)
        {
            entity.HHJChapter chapter = new entity.HHJChapter();
            if (!pack_chapters_map.ContainsKey(base_chapter.id))
            {
                //服务器无数据初始化
                chapter.chapter_id = base_chapter.id;
                chapter.is_all_pass = 0;
                chapter.pass_scene_ids = new List<int>();
            }
            else
            {
                PackHHJTollgate.HHJChapter ch_chapter = pack_chapters_map[base_chapter.id];
                chapter.chapter_id = ch_chapter.chapter_id;
                chapter.is_all_pass = ch_chapter.is_all_pass == null ? 0 : (int)ch_chapter.is_all_pass.Value;
                // The packet's list is stored by reference rather than copied.
                chapter.pass_scene_ids = ch_chapter.pass_scene_ids == null ? new List<int>() : ch_chapter.pass_scene_ids;
            }

            _chapter_list.Add(chapter);
            _chapters_map[chapter.chapter_id] = chapter;
        }

        _chapter_list.Sort(ChapterListSortCmp);

        // The event fires before is_recv_chapters is set, so a handler that reads that flag still
        // sees false.
        if (_OnChapterListUpdate != null)
        {
            _OnChapterListUpdate();
        }

        is_recv_chapters = true;
    }

    /// <summary>
    /// Orders chapters ascending by chapter_id. The object parameters are accepted as a Comparison
    /// of HHJChapter because the delegate parameter types are reference types.
    /// </summary>
    private static int ChapterListSortCmp(Object a, Object b)
    {
        if (((entity.HHJChapter)a).chapter_id < ((entity.HHJChapter)b).chapter_id)
            return -1;

        if (((entity.HHJChapter)a).chapter_id > ((entity.HHJChapter)b).chapter_id)
            return 1;

        return 0;
    }

    void RecvChapterUpdate(object obj)
    {
        M2C_HHJ_TOLLGATE_CHAPTER_UPDATE pack = (M2C_HHJ_TOLLGATE_CHAPTER_UPDATE)obj;

        PackHHJTollgate.HHJChapter ch_chapter = pack.ch_chapter;

        // Updates for chapter ids not built from config are ignored, and no event is raised for
        // them.
        bool is_not_found = !_chapters_map.ContainsKey(ch_chapter.chapter_id);
        if (is_not_found)
        {
            return;
        }

        entity.HHJChapter chapter = _chapters_map[ch_chapter.chapter_id];

        // A missing is_all_pass counts as not passed, matching the defaults used in
        // RecvChapterAll.
        chapter.is_all_pass = ch_chapter.is_all_pass == null ? 0 : (int)ch_chapter.is_all_pass.Value;
        chapter.pass_scene_ids = ch_chapter.pass_scene_ids == null ? new List<int>() : ch_chapter.pass_scene_ids;

        if (_OnChapterUpdate != null)
        {
            _OnChapterUpdate(ch_chapter.chapter_id);
        }

    }

    public void SendGetTollgateInfo(int scene_id)
    {
        C2M_HHJ_TOLLGATE_INFO_GET pack = new C2M_HHJ_TOLLGATE_INFO_GET();
        pack.scene_id = scene_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_HHJ_TOLLGATE_INFO_GET, pack);
    }

    void RecvTollgateInfo(object obj)
    {
        M2C_HHJ_TOLLGATE_INFO_GET pack = (M2C_HHJ_TOLLGATE_INFO_GET)obj;
        
        // Info for any scene other than the one the scene model currently holds is discarded, so a
        // late reply after leaving a stage does not overwrite _cur_tollaget_info.
        bool is_not_same_scene = ( pack.tollgate_info.scene_id != PluginMM.scene.model.scene_id ) ;
        if (is_not_same_scene)
        {
            return;
        }
        
        _cur_tollaget_info = pack.tollgate_info;
        
        if (_OnGetTollgateInfo != null)
        {
            _OnGetTollgateInfo(); 
        }
    }


    public void SendTollgateFinished(bool is_pass)
    {
        C2M_HHJ_TOLLGATE_FINISH pack = new C2M_HHJ_TOLLGATE_FINISH();
        // Encoded as a byte, 1 for passed and 0 for failed. Unlike the other requests, it goes
        // through PluginMM.network.SendOfflinePack, which takes both the request and the reply
        // opcode.
        pack.is_passed = (byte)(is_pass ? 1 : 0);
        pack.attrib_check = PluginMM.role.model.GetAttribCheckStr();
        PluginMM.network.SendOfflinePack(OpCodes_C2S.C2M_HHJ_TOLLGATE_FINISH, OpCodes_S2C.M2C_HHJ_TOLLGATE_FINISH, pack);
    }

    void RecvTollgateFinish(object obj)
    {
    }

    public void SendGetTollgateTimes()
    {
        C2M_HHJ_TOLLGATE_TIMES pack = new C2M_HHJ_TOLLGATE_TIMES();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_HHJ_TOLLGATE_TIMES, pack);
    }

    public void RecvTollgateTimes(object obj)
    {
        M2C_HHJ_TOLLGATE_TIMES pack = obj as M2C_HHJ_TOLLGATE_TIMES;
        free_times = pack.free_times;
        buyed_times = pack.buyed_times;
        used_times = pack.used_times;

        if (_OnTollgateTimesUpdate != null)
        {
            _OnTollgateTimesUpdate();
        }
    }

    public void SendTollgateRaid(int scene_id)
    {
        C2M_HHJ_TOLLGATE_RAID pack = new C2M_HHJ_TOLLGATE_RAID();
        pack.scene_id = scene_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_HHJ_TOLLGATE_RAID, pack);
    }

    void RecvTollgateRaidOK(object obj)
    {
        // A packet of the wrong type becomes null and is ignored; nothing is stored, and the reply
        // is only forwarded to OnRaidOK listeners.
        M2C_HHJ_TOLLGATE_RAID pack = obj as M2C_HHJ_TOLLGATE_RAID;

        if (pack == null)
            return;

        if (_OnRaidOK == null)
            return;

        _OnRaidOK(pack.scene_id, pack.reward_equips);
    }


    public void SendEnterTollgate(int scene_id, List<int> fruit_ids)
    {
        C2M_HHJ_TOLLGATE_ENTER pack = new C2M_HHJ_TOLLGATE_ENTER();
        pack.scene_id = scene_id;
        pack.fruit_ids = fruit_ids;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_HHJ_TOLLGATE_ENTER, pack);
    }

    public void SendBuyTimes()
    {
        C2M_HHJ_TOLLGATE_TIMES_BUY pack = new C2M_HHJ_TOLLGATE_TIMES_BUY();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_HHJ_TOLLGATE_TIMES_BUY, pack);
    }

    /// <summary>
    /// Raiding a scene is allowed exactly when isPass reports it as passed.
    /// </summary>
    public bool isOpenRaid(int scene_id)
    {
        bool result = isPass(scene_id);

        return result;
    }

    /// <summary>
    /// Finds the scene's chapter through config, then checks progress. A chapter missing from the
    /// map gives false; a fully passed chapter gives true for any of its scenes; otherwise the
    /// scene must be listed in pass_scene_ids.
    /// </summary>
    public bool isPass(int scene_id)
    {
        int chapter_id;
        entity.HHJChapter chapter_data;
        bool is_all_pass;
        bool is_contains;

        SceneBase scene_base = DB.SceneBaseMap[scene_id];
        chapter_id = scene_base.chapter_id;

        is_contains = _chapters_map.ContainsKey(chapter_id);
        if (!is_contains)
        {
            return false;
        }

        chapter_data = _chapters_map[chapter_id];
        is_all_pass = chapter_data.is_all_pass == 1;

        if (is_all_pass)
        {
            return true;
        }

        List<int> scene_ids = chapter_data.pass_scene_ids;
        bool is_match = scene_ids != null && scene_ids.Contains(scene_id);

        return is_match;
    }

    /// <summary>
    /// The checks run in order and stop at the first failure: the role level must reach ch_level,
    /// every positive prerequisite scene must be passed, and then the scene's chapter must be open.
    /// </summary>
    public bool isOpen(int scene_id)
    {
        SceneBase scene_base = DB.SceneBaseMap[scene_id];

        int[] pre_tollgate_ids = scene_base.pre_tollgate_ids;
        Character role = PluginMM.role.model.role;

        bool is_level_ok = scene_base.ch_level <= role.level;
        if (!is_level_ok)
        {
            return false;
        }

        if (pre_tollgate_ids != null)
        {
            int condition_scene_id;
            int i = 0;
            while (i < pre_tollgate_ids.Length)
            {
                condition_scene_id = pre_tollgate_ids[i];
                // Entries of zero or below are skipped, so config can pad the prerequisite array
                // without blocking the scene.
                if (condition_scene_id > 0)
                {
                    if (!isPass(condition_scene_id))
                    {
                        return false;
                    }
                }
                i++;
            }
        }

        HHJChapterBase chapter_base = DB.HHJChapterBaseMap[scene_base.chapter_id];
        bool is_chapter_open = isChapterOpen(chapter_base);

        return is_chapter_open;
    }

    /// <summary>
    /// A chapter with pre_chapter_id 0 or below needs no earlier chapter; otherwise that chapter's
    /// is_all_pass must be 1. Once that holds, a positive func_open_id is also required to pass
    /// PluginMM.func_open.IsFuncOpen.
    /// </summary>
    public bool isChapterOpen(HHJChapterBase chapter_base)
    {
        int pre_chapter_id = chapter_base.pre_chapter_id;

        bool is_all_pass;
        if (pre_chapter_id > 0)
        {
            entity.HHJChapter pre_chapter = _chapters_map[pre_chapter_id];
            is_all_pass = pre_chapter != null && pre_chapter.is_all_pass == 1;
        }
        else
        {
            is_all_pass = true;
        }

        bool result;
        if (is_all_pass)
        {
            int func_open_id = chapter_base.func_open_id;
            
            if ( func_open_id>0 )
            {
                result = PluginMM.func_open.IsFuncOpen(func_open_id); 
            }
            else
            {
                result = true; 
            }
        }
        else
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// 获取当前关卡成功通过奖励
    /// </summary>
    public List<EquipItem> GetCurTollgatePassRewardEquips()
    {
        List<EquipItem> result = new List<EquipItem>();

        if( _cur_tollaget_info==null )
            return result;

        return EquipUtils.EquipsHtArr2EquipItems(_cur_tollaget_info.reward_equips, null);
    }

    /// <summary>
    /// 获取碎片进入伏妖界剩余次数
    /// </summary>
    public int GetLeaveTimes()
    {
        // Remaining entries equal free plus bought minus used; for example, 3 free, 2 bought and 4
        // used leave 1.
        int result = free_times + buyed_times - used_times;
        return result;
    }

    /// <summary>
    /// 设置保留果实类型并保存到本地
    /// </summary>
    public void SetSelFruitTypes(List<object> sel_fruit_types_t)
    {
        // Each entry is converted with Convert.ToInt32, so boxed numbers and numeric strings are
        // both accepted. The result is saved right away.
        sel_fruit_types.Clear();
        foreach (object fruit_type in sel_fruit_types_t)
        {
            sel_fruit_types.Add(System.Convert.ToInt32(fruit_type));
        }

        SaveToFileSelFruitTypes();
    }

    public void LoadForFileSelFruitTypes()
    {
        sel_fruit_types.Clear();

        // The key is per role: the fixed prefix followed by the role's unique_key. An empty or
        // missing value leaves the list empty.
        string fruit_types_str = MyPlayerPrefs.GetString("FUYAOJIE_RESERVE_FRUIT_TYPES_" + PluginMM.role.model.role.unique_key, "");
        if (string.IsNullOrEmpty(fruit_types_str))
        {
            return;
        }

        string[] fruit_type_strs = StringUtils.SplitArgs(fruit_types_str, ',');
        if (fruit_type_strs == null)
            return;

        foreach (string fruit_type_str in fruit_type_strs)
        {
            sel_fruit_types.Add(System.Convert.ToInt32(fruit_type_str));
        }
    }

    public void SaveToFileSelFruitTypes()
    {
        // Writes under the same per-role key that LoadForFileSelFruitTypes reads and splits on
        // commas.
        MyPlayerPrefs.SetString("FUYAOJIE_RESERVE_FRUIT_TYPES_" + PluginMM.role.model.role.unique_key, StringUtils.FormatList<int>(sel_fruit_types));
    }

    public void GenDropEquipMonsterIds()
    {
        if (_cur_tollaget_info == null)
        {
            Log.LogError("掉落装备数量大于小怪数量");
            return;
        }

        // Only scene AOIs of monster type are candidates. The counter i is advanced for every
        // monster, so only the 1st, 4th, 7th and so on are kept. Of those, any whose monster
        // config has monster_sort_id 2 is then dropped. For example, monsters m0 to m6 give m0, m3
        // and m6 before the sort-id filter.
        SceneBase scene_base = DB.SceneBaseMap[_cur_tollaget_info.scene_id];
        CsvDataCache<int, SceneAoi> scene_aoi_map = DB.SceneAoiMap;

        // The previous assignment is cleared even when drop_equips turns out null, so a stage
        // without drops leaves the map empty.
        monster_drop_equip_dic.Clear();

        List<SceneAoi> rand_aois = new List<SceneAoi>();
        List<SceneAoi> monster_aois = new List<SceneAoi>();
        int i = 0;
        for (int j = 0; j < scene_base.scene_aoi_ids.Length;j++ )
        {
            int scene_aoi_id = scene_base.scene_aoi_ids[j];
            SceneAoi scene_aoi = scene_aoi_map[scene_aoi_id];
            if (scene_aoi.type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
            {
                continue;
            }

            if (i++ % 3 != 0)
            {
                continue;
            }

            if (DB.MonsterBaseMap[scene_aoi.class_id].monster_sort_id == 2)
            {
                continue;
            }

            rand_aois.Add(scene_aoi);
            monster_aois.Add(scene_aoi);
        }


        if (_cur_tollaget_info.drop_equips==null)
        {
            return;
        }

        // Each entry maps an equip id to a unit count. Every unit goes to a random candidate drawn
        // without replacement; once the pool is empty, it is refilled from monster_aois, so
        // monsters receive a second unit only after every candidate has one. For example,
        // candidates A and B with 3 units of one equip give A and B one each, then one of them a
        // stack of 2.
        foreach (DictionaryEntry kvp in _cur_tollaget_info.drop_equips)
        {
            int equip_num = System.Convert.ToInt32(kvp.Value);

            EquipItem new_equip;
            for (i = 0; i < equip_num; i++)
            {
                if (rand_aois.Count==0)
                {
                    rand_aois.InsertRange(0, monster_aois);
                    // With no candidate monsters at all, the remaining units are not assigned
                    // anywhere.
                    if (rand_aois.Count == 0)
                        return;
                }

                // Unity's integer Random.Range excludes its upper bound, so t is always a valid
                // index into rand_aois.
                int t = UnityEngine.Random.Range(0, rand_aois.Count);
                SceneAoi scene_aoi = rand_aois[t];

                if (!monster_drop_equip_dic.ContainsKey(scene_aoi.id))
                {
                    new_equip = new EquipItem();
                    
                    new_equip.equip_id = System.Convert.ToInt32(kvp.Key);
                    new_equip.stack_num = 1;
                }
                else
                {
                    // A monster that already holds an entry has that entry's stack_num increased,
                    // keeping the equip_id first stored for it.
                    new_equip = monster_drop_equip_dic[scene_aoi.id];
                    new_equip.stack_num++; 
                }

                monster_drop_equip_dic[scene_aoi.id] = new_equip;

                // Removing the picked AOI is what makes draws without replacement until the next
                // refill.
                rand_aois.RemoveAt(t);
            }
        }

    }
}
