/*
 * Builds an HTML report of the resource ids that the game's data tables, skill configs, effect and
 * sound constants and trigger scripts refer to, grouped by resource type. Dump is the single entry
 * point: it resets the shared s_res_list, feeds every source through the AddRes and AddAnimat
 * helpers, and finally calls SaveResult to write the table. AddRes merges duplicates by type and
 * id, so an id reached from several tables keeps one row whose usage labels are joined with
 * commas. AddSkillRes and AddTriggerRes are further sources called from Dump, and the helpers rely
 * on s_res_list having been created there first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using BuildDefine;
using entity;
using resource;
using scenario;
using UnityEngine;

internal static class DumpUsedRes
{
    /// <summary>
    /// One report row; a given type and id pair appears in s_res_list at most once.
    /// </summary>
    private class ResInfo
    {
        public DumpUsedRes.ResType type;

        /// <summary>
        /// Resource id kept as text, so the same value arriving as an int or as part of a
        /// comma-separated string collapses to one entry.
        /// </summary>
        public string id;

        /// <summary>
        /// Art config res_name recorded by AddAnimat; stays null for every other source, and
        /// SaveResult then omits that cell.
        /// </summary>
        public string id2;

        /// <summary>
        /// Comma-joined source labels, one per distinct caller that reported this id.
        /// </summary>
        public string used;
    }

    /// <summary>
    /// Categories used to group the report; SaveResult prints the enum name as each section
    /// heading.
    /// </summary>
    private enum ResType
    {
        Scene,
        Animat,
        Weapon,
        Effect,
        Sound,
        UI
    }

    /// <summary>
    /// Shared accumulator filled by AddRes and read by SaveResult; reassigned at the start of each
    /// Dump so repeated runs do not mix results.
    /// </summary>
    private static List<DumpUsedRes.ResInfo> s_res_list;

    /// <summary>
    /// Walks every source table in a fixed sequence, registering scenes, animations, weapons,
    /// effects and sounds, then writes the report. Sources that share an id merge into one row, so
    /// the order here only affects the order of labels inside the usage column.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Dump()
    {
        s_res_list = new List<DumpUsedRes.ResInfo>();
        int[] allKeys = DB.SceneBaseMap.GetAllKeys();
        for (int i = 0; i < allKeys.Length; i++)
        {
            int key = allKeys[i];
            SceneBase sceneBase = DB.SceneBaseMap[key];
            DumpUsedRes.AddRes(DumpUsedRes.ResType.Scene, sceneBase.res_name, "场景列表", null);
        }

        foreach (EquipZBBase current in DB.EquipZBBaseList)
        {
            // Equipment rows with equip_sort_id 1007 list several animation ids in res_id,
            // separated by commas; each one is registered on its own.
            if (current.equip_sort_id == 1007)
            {
                string[] array = current.res_id.Split(new char[]
                {
                    ','
                });
                if (array != null)
                {
                    int num = 0;
                    while (num < array.Length)
                    {
                        string v = array[num];
                        // AddAnimat drops ids that have no art config, so ids that fail to convert
                        // end up skipped only when the lookup for them returns null.
                        DumpUsedRes.AddAnimat(ConvertUtils.ToInt(v), "身上装备列表");
                        num++;
                    }
                }
            }
        }

        int[] allKeys2 = DB.MonsterBaseMap.GetAllKeys();
        for (int j = 0; j < allKeys2.Length; j++)
        {
            int key2 = allKeys2[j];
            MonsterBase monsterBase = DB.MonsterBaseMap[key2];
            DumpUsedRes.AddAnimat(monsterBase.res_id, "怪物列表");
        }

        int[] allKeys3 = DB.NpcBaseMap.GetAllKeys();
        for (int k = 0; k < allKeys3.Length; k++)
        {
            int key3 = allKeys3[k];
            NpcBase npcBase = DB.NpcBaseMap[key3];
            DumpUsedRes.AddAnimat(npcBase.res_id, "NPC列表");
        }

        int[] allKeys4 = DB.BeastBaseMap.GetAllKeys();
        for (int l = 0; l < allKeys4.Length; l++)
        {
            int key4 = allKeys4[l];
            BeastBase beastBase = DB.BeastBaseMap[key4];
            DumpUsedRes.AddAnimat(beastBase.res_id, "宠物列表");
        }

        int[] allKeys5 = DB.GuardNpcBaseMap.GetAllKeys();
        for (int m = 0; m < allKeys5.Length; m++)
        {
            int key5 = allKeys5[m];
            GuardNpcBase guardNpcBase = DB.GuardNpcBaseMap[key5];
            DumpUsedRes.AddAnimat(guardNpcBase.res_id, "守护者列表");
        }

        foreach (HorseBase current2 in DB.HorseBaseList)
        {
            DumpUsedRes.AddAnimat(current2.res_id, "坐骑列表");
        }

        foreach (PetBase current3 in DB.PetBaseList)
        {
            DumpUsedRes.AddAnimat(current3.res_id, "宠物列表");
        }

        foreach (GoddessBase current4 in DB.GoddessBaseList)
        {
            DumpUsedRes.AddAnimat(current4.source_3d, "女神列表");
        }

        // Three weapon ids registered directly, in addition to the ones found in equipment rows
        // with sort id 1001 below.
        DumpUsedRes.AddRes(DumpUsedRes.ResType.Weapon, 10011002, "武器列表");
        DumpUsedRes.AddRes(DumpUsedRes.ResType.Weapon, 10012002, "武器列表");
        DumpUsedRes.AddRes(DumpUsedRes.ResType.Weapon, 10013003, "武器列表");
        foreach (EquipZBBase current5 in DB.EquipZBBaseList)
        {
            if (current5.equip_sort_id == 1001)
            {
                string[] array2 = current5.res_id.Split(new char[]
                {
                    ','
                });
                if (array2 != null)
                {
                    int num2 = 0;
                    while (num2 < array2.Length)
                    {
                        string v2 = array2[num2];
                        DumpUsedRes.AddRes(DumpUsedRes.ResType.Weapon, ConvertUtils.ToInt(v2), "武器列表");
                        num2++;
                    }
                }
            }
        }

        foreach (EquipZBBase current6 in DB.EquipZBBaseList)
        {
            if (current6.equip_sort_id == 1007)
            {
                string[] array3 = current6.res_id.Split(new char[]
                {
                    ','
                });
                if (array3 != null)
                {
                    int num3 = 0;
                    while (num3 < array3.Length)
                    {
                        string v3 = array3[num3];
                        // Effect ids are derived from the equipment resource id: res_id piece "12"
                        // gives 12 * 100 + 1 = 1201.
                        DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, ConvertUtils.ToInt(v3) * 100 + 1, "身上装备特效");
                        num3++;
                    }
                }
            }
        }

        foreach (EquipZBBase current7 in DB.EquipZBBaseList)
        {
            if (current7.equip_sort_id == 1001)
            {
                string[] array4 = current7.res_id.Split(new char[]
                {
                    ','
                });
                if (array4 != null)
                {
                    int num4 = 0;
                    while (num4 < array4.Length)
                    {
                        string v4 = array4[num4];
                        DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, ConvertUtils.ToInt(v4) * 100 + 1, "武器列表");
                        num4++;
                    }
                }
            }
        }

        // Eleven consecutive effect ids, 3408077 through 3408087 inclusive, registered under one
        // label.
        for (int num5 = 3408077; num5 <= 3408087; num5++)
        {
            DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, num5, "BOSS死亡人物掉落、消失");
        }

        foreach (HorseBase current8 in DB.HorseBaseList)
        {
            DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, current8.texiao_id, "坐骑列表");
        }

        foreach (ChWingFigureBase current9 in DB.WingFigureList)
        {
            DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, current9.source_3D, "翅膀列表");
        }

        int[] allKeys6 = DB.SceneBufferBaseMap.GetAllKeys();
        for (int num6 = 0; num6 < allKeys6.Length; num6++)
        {
            int id = allKeys6[num6];
            SceneBufferBase sceneBufferBase = DB.SceneBufferBaseMap[id];
            DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, sceneBufferBase.res_id, "场景buffer列表");
        }

        // Skill configs contribute both sound and effect entries; see AddSkillRes.
        DumpUsedRes.AddSkillRes();

        int[] allKeys7 = DB.MonsterSkillAiMap.GetAllKeys();
        for (int num7 = 0; num7 < allKeys7.Length; num7++)
        {
            int key6 = allKeys7[num7];
            MonsterSkillAi monsterSkillAi = DB.MonsterSkillAiMap[key6];
            DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, monsterSkillAi.prepare_partice, "技能ai");
            DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, monsterSkillAi.prepare_partice_target, "技能ai");
        }

        int[] allKeys8 = DB.BufferBaseMap.GetAllKeys();
        for (int num8 = 0; num8 < allKeys8.Length; num8++)
        {
            int key7 = allKeys8[num8];
            BufferBase bufferBase = DB.BufferBaseMap[key7];
            DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, bufferBase.attach_res_id, "buffer列表");
        }

        int[] allKeys9 = DB.MonsterBaseMap.GetAllKeys();
        for (int num9 = 0; num9 < allKeys9.Length; num9++)
        {
            int key8 = allKeys9[num9];
            MonsterBase monsterBase2 = DB.MonsterBaseMap[key8];
            // Monster data is visited a second and third time so that effect and sound rows are
            // added under their own types, separate from the animation rows added earlier.
            DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, monsterBase2.appear_texiao, "怪物列表", null);
            DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, monsterBase2.dead_texiao_type, "怪物列表");
        }

        int[] allKeys10 = DB.GuardNpcBaseMap.GetAllKeys();
        for (int num10 = 0; num10 < allKeys10.Length; num10++)
        {
            int key9 = allKeys10[num10];
            GuardNpcBase guardNpcBase2 = DB.GuardNpcBaseMap[key9];
            DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, guardNpcBase2.is_play_dead_action, "守护者列表");
        }

        int[] allKeys11 = DB.ArtConfigMap.GetAllKeys();
        for (int num11 = 0; num11 < allKeys11.Length; num11++)
        {
            int id2 = allKeys11[num11];
            ArtConfig artConfig = DB.ArtConfigMap[id2];
            DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, artConfig.partical_name, "美工表-特效列表", null);
        }

        int[] allKeys12 = DB.TransferDotBaseMap.GetAllKeys();
        for (int num12 = 0; num12 < allKeys12.Length; num12++)
        {
            int key10 = allKeys12[num12];
            TransferDotBase transferDotBase = DB.TransferDotBaseMap[key10];
            DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, transferDotBase.res_id, "传送点列表");
        }

        int[] allKeys13 = DB.TrapBaseMap.GetAllKeys();
        for (int num13 = 0; num13 < allKeys13.Length; num13++)
        {
            int key11 = allKeys13[num13];
            TrapBase trapBase = DB.TrapBaseMap[key11];
            DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, trapBase.res_id, "陷进列表");
        }

        // Reads EffectDefs by reflection: only public static fields whose names begin with "Music"
        // are taken, and each field's value text becomes an Effect entry.
        Type typeFromHandle = typeof(EffectDefs);
        FieldInfo[] fields = typeFromHandle.GetFields(BindingFlags.Static | BindingFlags.Public);
        for (int num14 = 0; num14 < fields.Length; num14++)
        {
            FieldInfo fieldInfo = fields[num14];
            if (fieldInfo.Name.StartsWith("Music"))
            {
                string text = fieldInfo.GetValue(null).ToString();
                DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, text, "特效枚举列表", null);
            }
        }

        // Trigger script files are read from disk here; see AddTriggerRes for which files qualify.
        DumpUsedRes.AddTriggerRes();

        // Same reflection pass over SoundDefs, registering matching field values as Sound entries.
        Type typeFromHandle2 = typeof(SoundDefs);
        FieldInfo[] fields2 = typeFromHandle2.GetFields(BindingFlags.Static | BindingFlags.Public);
        int num15 = 0;
        while (num15 < fields2.Length)
        {
            FieldInfo fieldInfo2 = fields2[num15];
            if (fieldInfo2.Name.StartsWith("Music"))
            {
                string text2 = fieldInfo2.GetValue(null).ToString();
                DumpUsedRes.AddRes(DumpUsedRes.ResType.Sound, text2, "音效枚举列表", null);
            }
            num15++;
        }

        int[] allKeys14 = DB.MonsterBaseMap.GetAllKeys();
        for (int num16 = 0; num16 < allKeys14.Length; num16++)
        {
            int key12 = allKeys14[num16];
            MonsterBase monsterBase3 = DB.MonsterBaseMap[key12];
            DumpUsedRes.AddRes(DumpUsedRes.ResType.Sound, monsterBase3.dead_music, "怪物死亡音效");
        }

        // Writes the report only after every source has been added to s_res_list.
        DumpUsedRes.SaveResult();
    }

    /// <summary>
    /// Registers one or more ids taken from a string: an optional leading "url" is removed, the
    /// rest is split on commas, and "0" pieces are ignored. A new type and id pair becomes a fresh
    /// row carrying id2 and the label; an existing pair only gains the label, while its first id2
    /// is kept.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void AddRes(DumpUsedRes.ResType type, object ids, object used, string id2 = null)
    {
        // Null or empty input adds nothing.
        if (!string.IsNullOrEmpty((string)ids))
        {
            // "url123,456" becomes "123,456" before splitting.
            if (((string)ids).StartsWith("url"))
            {
                ids = ((string)ids).Substring(3);
            }
            string[] array = ((string)ids).Split(new char[]
            {
                ','
            });
            for (int i = 0; i < array.Length; i++)
            {
                string id3 = array[i];
                if (id3 != null && id3 != "0")
                {
                    // Linear search over the whole list, so each add costs time proportional to
                    // the rows collected so far.
                    DumpUsedRes.ResInfo resInfo = DumpUsedRes.s_res_list.Find((DumpUsedRes.ResInfo x) => x.type == type && x.id == id3);
                    if (resInfo == null)
                    {
                        resInfo = new DumpUsedRes.ResInfo();
                        resInfo.type = type;
                        resInfo.id = id3;
                        resInfo.id2 = id2;
                        resInfo.used = (string)used;
                        DumpUsedRes.s_res_list.Add(resInfo);
                    }
                    else
                    {
                        // Guards the Contains call below for rows created with a null label.
                        if (resInfo.used == null)
                        {
                            resInfo.used = "";
                        }
                        // Substring check: the label is skipped whenever the existing text already
                        // contains it, including as part of a longer label.
                        bool flag = !resInfo.used.Contains((string)used);
                        if (flag)
                        {
                            resInfo.used = resInfo.used + "," + (string)used;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Integer overload: 0 means no resource and is skipped; any other value is passed on as its
    /// decimal text with no id2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void AddRes(DumpUsedRes.ResType type, int id, object used)
    {
        bool flag = id == 0;
        if (!flag)
        {
            DumpUsedRes.AddRes(type, id.ToString(), used, null);
        }
    }

    /// <summary>
    /// Registers an animation id only when DBUtils.GetArtConfig returns a config for it, storing
    /// that config's res_name as id2 so the report can list the art asset name.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void AddAnimat(int id, object used)
    {
        ArtConfig artConfig = DBUtils.GetArtConfig(id);
        bool flag = artConfig == null;
        if (!flag)
        {
            DumpUsedRes.AddRes(DumpUsedRes.ResType.Animat, id.ToString(), used, artConfig.res_name);
        }
    }

    /// <summary>
    /// Renders s_res_list as one bordered HTML table: for each type a grey heading row, then one
    /// row per id. The Animat section also gets a second block listing the art names.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void SaveResult()
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append("<html>");
        stringBuilder.Append("<head>");
        stringBuilder.Append("<meta charset='utf-8'>");
        stringBuilder.Append("<style type='text/css'>");
        stringBuilder.Append("td { white-space: nowrap; }");
        stringBuilder.Append("</style>");
        stringBuilder.Append("</head><body>");
        stringBuilder.Append("\r\n");
        stringBuilder.Append("<table border='1' cellspacing='0' cellpadding='4'>");
        stringBuilder.Append("\r\n");
        // Sorting by id before grouping keeps ids in order inside each group, because GroupBy
        // keeps the order of elements in its source. The ids are compared as text, so "10" comes
        // before "9".
        foreach (IGrouping<DumpUsedRes.ResType, DumpUsedRes.ResInfo> current in from e in DumpUsedRes.s_res_list
                                                                                orderby e.id
                                                                                group e by e.type)
        {
            stringBuilder.AppendFormat("<tr><th colspan='4' bgcolor='gray' align='left'>{0}</th></tr>", current.Key);
            int num = 0;
            foreach (DumpUsedRes.ResInfo current2 in current)
            {
                int num2 = 0;
                // Only ids in canonical integer form count: "42" qualifies, while "042" or "abc"
                // does not.
                bool flag = !int.TryParse(current2.id, out num2) || num2.ToString() != current2.id;
                if (!flag)
                {
                    // When two ids in a row are numerically consecutive, such as 1201 after 1200,
                    // a newline is written into the HTML text before the second row.
                    bool flag2 = num != 0 && num + 1 == num2;
                    if (flag2)
                    {
                        stringBuilder.Append("\n");
                    }
                }
                // Updated for every row, so the check above compares each id with the value parsed
                // from the row just before it.
                num = num2;
                stringBuilder.AppendFormat("<tr><td>{0}</td>", current2.id);
                // Only Animat rows carry id2, so rows in the other sections have one cell fewer.
                bool flag3 = current2.id2 != null;
                if (flag3)
                {
                    stringBuilder.AppendFormat("<td>{0}</td>", current2.id2);
                }
                stringBuilder.AppendFormat("<td>{0}</td></tr>", current2.used);
            }
            // Animation entries are listed a second time, ordered by art name, with their usage
            // labels.
            bool flag4 = current.Key == DumpUsedRes.ResType.Animat;
            if (flag4)
            {
                stringBuilder.AppendFormat("<tr><th colspan='4' bgcolor='gray' align='left'>{0}-动作</th></tr>", current.Key);
                List<DumpUsedRes.ResInfo> list = current.ToList<DumpUsedRes.ResInfo>();
                // string.Compare places null names first, before any non-null name.
                list.Sort((DumpUsedRes.ResInfo a, DumpUsedRes.ResInfo b) => string.Compare(a.id2, b.id2));
                foreach (DumpUsedRes.ResInfo current3 in list)
                {
                    stringBuilder.AppendFormat("<tr><td>{0}</td><td>{1}</td></tr>", current3.id2, current3.used);
                }
            }
        }
        // The path is relative to the process working directory, and the output folder must
        // already exist because File.WriteAllText does not create directories.
        File.WriteAllText("output/used_res.html", stringBuilder.ToString());
        Log.LogInfo("Dump used res: {0}", new object[]
        {
            "output/used_res.html"
        });
    }

    /// <summary>
    /// For every loaded skill config, registers its sound_id and talk_id as sounds. If the config
    /// has a phrase with a particle list, each frame's attacker effect is registered, and its hit
    /// effect too when showHitAnim is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void AddSkillRes()
    {
        foreach (KeyValuePair<string, SkillEffectObject> current in SkillConfigManager.AllConfigs)
        {
            SkillConfig obj = current.Value.obj;
            DumpUsedRes.AddRes(DumpUsedRes.ResType.Sound, obj.sound_id, "技能-大招音效");
            DumpUsedRes.AddRes(DumpUsedRes.ResType.Sound, obj.talk_id, "技能-大招读条音效");
            // Configs without a phrase or a particle list still contribute their two sound ids.
            bool flag = obj.skill_phrase != null && obj.skill_phrase.partical_list != null;
            if (flag)
            {
                using (List<SkillFrameInfo>.Enumerator enumerator2 = obj.skill_phrase.partical_list.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        SkillFrameInfo current2 = enumerator2.Current;
                        DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, current2.attackerEffect, "技能技能特效", null);
                        bool showHitAnim = current2.showHitAnim;
                        if (showHitAnim)
                        {
                            DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, current2.hitEffect, "技能技能特效", null);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Scans trigger script files under Script/trigger in the file list, reads each one from disk,
    /// decompresses it as UTF-8 CSV text and deserializes TriggerBase rows. For each row whose cmd
    /// is "morphtexiao" in any letter case, the row's action2 argument is registered as an Effect.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void AddTriggerRes()
    {
        resource.FileList fileList = FileManager.GetFileList();
        foreach (resource.FileInfo current in fileList.FindFiles("^Script/trigger/.*.bytes$"))
        {
            string rel_pathname = current.rel_pathname;
            // The pattern's "." before "bytes" matches any character, so this check makes sure the
            // name really ends in ".bytes".
            bool flag = !rel_pathname.EndsWith(".bytes");
            if (!flag)
            {
                string text = current.basepath;
                // Only entries whose base path starts with "Resources/" are read.
                bool flag2 = !text.StartsWith("Resources/");
                if (!flag2)
                {
                    // Every "Resources" and every "/" is removed from the base path: a base path
                    // of exactly "Resources/" becomes empty, so the file is read at rel_pathname
                    // relative to the working directory.
                    text = text.Replace("Resources", null);
                    text = text.Replace("/", null);
                    string path = text + rel_pathname;
                    byte[] bytes = File.ReadAllBytes(path);
                    string tex = ZipUtils.Decompress2(bytes, Encoding.UTF8);
                    List<TriggerBase> list = CSV.Deserialize<TriggerBase>(tex);
                    using (List<TriggerBase>.Enumerator enumerator2 = list.GetEnumerator())
                    {
                        while (enumerator2.MoveNext())
                        {
                            TriggerBase current2 = enumerator2.Current;
                            string text2;
                            // A null cmd stays null and so never matches.
                            if (current2.cmd != null)
                            {
                                text2 = current2.cmd.ToLower();
                            }
                            else
                            {
                                text2 = null;
                            }
                            string text3 = text2;
                            // Triggers with other commands contribute nothing to the report.
                            bool flag3 = text3 == "morphtexiao";
                            if (flag3)
                            {
                                string arg = current2.GetArg(null, "action2", false, false);
                                bool flag4 = !string.IsNullOrEmpty(arg);
                                if (flag4)
                                {
                                    DumpUsedRes.AddRes(DumpUsedRes.ResType.Effect, arg, "相对位置Texiao", null);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
