/*
 * Static helpers that sort scene objects by their aoi_type byte and by rows in the DB base tables
 * (monster, NPC, guard NPC, transfer dot, equip), and that work out resource ids for role bodies,
 * weapons and hair. Most predicates cast an object argument to ObjData and switch on aoi_type. For
 * monsters (type 5) they then read MonsterBaseMap for monster_sort_id or res_id; some check HasKey
 * first and others index the map directly. Several answers also read global state through
 * PluginMM: the current scene's sort id and peace flag, the main role, the team and hate lists,
 * and the object registry keyed by aoi_id. Resource ids can be encoded as negative numbers that
 * carry a model quality digit, and a gcid packs an area id in its upper 32 bits and a character id
 * in its lower 32.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using resource;
using obj;
using entity;

internal static partial class ObjUtils
{
    /// <summary>
    /// Returns true for every aoi_type except 20, which AoiType2Name labels transfer_dot; for that
    /// type the answer comes from its TransferDotBase row.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool HasTempAppear(object data)
    {
        bool flag = true;
        byte aoi_type = ((ObjData)data).aoi_type;
        switch (aoi_type)
        {
            case (byte)20:
                {
                    var tbase = DB.TransferDotBaseMap[((ObjData)data).base_id];
                    // The transfer dot has a temporary appearance only when its base row names a
                    // nonzero res_id; a row with res_id 0 gives false.
                    if (tbase.res_id != 0)
                    {
                        return true;
                    }
                    return false;
                }
        }

        return flag;
    }

    /// <summary>
    /// True for aoi_types 1 to 5 and 11. Types 6 to 10 are listed as false, and any other value,
    /// such as 20 or 23, also falls through to false. HasShadow uses this as its final fallback.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsFighter(int aoi_type)
    {
        bool flag = false;
        switch (aoi_type)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 11:
                return true;
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
                return false;
        }

        return flag;
    }

    /// <summary>
    /// Maps an aoi_type to a label. Values without a case, for example 8 or 23, come back as
    /// "unknow:" plus the number, so 8 gives "unknow:8". The (byte) casts on the case labels widen
    /// to int and compare as plain numbers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string AoiType2Name(int aoi_type)
    {
        string text = $"unknow:{aoi_type}";

        switch (aoi_type)
        {
            case (byte)1:
                return "player";
            case (byte)2:
                return "resource";
            case (byte)3:
                return "robot";
            case (byte)4:
                return "dragon";
            case (byte)5:
                return "monster";
            case (byte)6:
                return "aoi_type_6";
            case (byte)7:
                return "aoi_type_7";
            case (byte)10:
                return "animal";
            case (byte)11:
                return "aoi_type_11";
            case (byte)20:
                return "transfer_dot";
            case (byte)21:
                return "npc";
            case (byte)22:
                return "pet";
        }

        return text;
    }

    /// <summary>
    /// True only for 1 and 3, which AoiType2Name labels player and robot. The hp bar, team, attack
    /// action, gang title and fight effect logic below all gate on this test.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsPlayerOrRobot(int aoi_type)
    {
        switch (aoi_type)
        {
            case 1:
            case 3:
                return true;
        }

        return false;
    }

    /// <summary>
    /// True only for a monster (aoi_type 5) whose MonsterBase row has one specific res_id. The row
    /// is indexed directly with no HasKey check, and &amp;&amp; ensures the lookup runs only after
    /// the type test passes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsStone(object data)
    {
        bool flag;
        if (((ObjData)data).aoi_type == 5 && DB.MonsterBaseMap[((ObjData)data).base_id].res_id == 3102002)
        {
            flag = true;
        }
        else
        {
            flag = false;
        }

        if (flag)
        {
            return true;
        }

        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool HasShadow(object data)
    {
        // The scene check runs first, so in the three listed scene sort ids nothing gets a shadow,
        // not even types 6, 8 or 23.
        int scene_sort_id = PluginMM.scene.model.scene_base.scene_sort_id;
        if (scene_sort_id == 48 || scene_sort_id == 47 || scene_sort_id == 58)
        {
            return false;
        }

        int aoi_type = ((ObjData)data).aoi_type;
        // Types 6, 8 and 23 are not fighters according to IsFighter, yet they still get a shadow.
        // Every other type defers to IsFighter.
        if (aoi_type == 6 || aoi_type == 8 || aoi_type == 23)
        {
            return true;
        }

        return IsFighter(((ObjData)data).aoi_type);
    }

    /// <summary>
    /// Returns true on every path. For monsters the MonsterBase row is read, but its value does not
    /// change the result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool HasAppear(object data)
    {
        bool flag;
        if (((ObjData)data).aoi_type == 5)
        {
            MonsterBase monsterBase = DB.MonsterBaseMap[((ObjData)data).base_id];
            flag = true;
            return true;
        }

        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool HasHeadInfo(object data)
    {
        bool flag = true;
        switch (((ObjData)data).aoi_type)
        {
            case 4:
                {
                    // For aoi_type 4, head info shows when the GuardNpcBase row has
                    // is_save_visible equal to 1, or unconditionally while the current scene has
                    // sort id 62. Type 10 never shows it, and all other types always do.
                    bool flag2 = DB.GuardNpcBaseMap[((ObjData)data).base_id].is_save_visible == 1 || PluginMM.scene.model.scene_base.scene_sort_id == 62;
                    return flag2;
                }
            case 10:
                return false;
        }

        return flag;
    }

    /// <summary>
    /// Picks the name text shown above an object. It returns null when the object has no appear
    /// data, and non-item appear data yields its nick unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetHeadInfoNick(object data)
    {
        string result = null;
        if (((ObjData)data).appear != null)
        {
            var itemAppear = ((ObjData)data).appear as ItemAppearData;
            if (itemAppear == null)
            {
                return ((ObjData)data).appear.nick;
            }

            if (itemAppear.item_type == 1)
            {
                // A stack of items (item_type 1 with stack_num above 1) uses a format that takes
                // both nick and count; a stack of 5 puts 5 in the second slot. A single item_type
                // 1 and every item_type 3 use a one-argument format, and other item types show the
                // bare nick.
                if (itemAppear.stack_num > 1)
                {
                    return string.Format(Lang.GetString(91997), itemAppear.nick, itemAppear.stack_num);
                }

                return string.Format(Lang.GetString(10063), itemAppear.nick);
            }

            if (itemAppear.item_type == 3)
            {
                return string.Format(Lang.GetString(10063), itemAppear.nick);
            }

            return ((ObjData)data).appear.nick;
        }

        return result;
    }

    /// <summary>
    /// The result stays false on every path. For monsters the MonsterBase row is fetched but not
    /// consulted.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsMonsterUnAttackable(object data)
    {
        bool flag = false;
        if (((ObjData)data).aoi_type == 5)
        {
            MonsterBase monsterBase = DB.MonsterBaseMap[((ObjData)data).base_id];
        }

        return flag;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool NeedShowHpBar(object data)
    {
        // A peace scene hides every hp bar before aoi_type is even read.
        if (PluginMM.scene.IsPeaceScene)
        {
            return false;
        }

        bool result = false;
        switch (((ObjData)data).aoi_type)
        {
            case 1:
            case 3:
                // Players and robots show a bar unless their aoi_id equals the scene's my_aoi_id,
                // so the local player's own bar stays hidden.
                result = ((ObjData)data).aoi_id != PluginMM.scene.model.my_aoi_id;
                break;
            case 5:
                // Monsters show a bar only when kpy classes them as bosses. Every type without a
                // case here shows none.
                result = kpy(data);
                break;
        }

        return result;
    }

    /// <summary>
    /// Casts the argument to MonsterBase, not ObjData. Sort ids 2, 7, 9 and 10 count as boss; 9 and
    /// 10 are also the ids tested by IsMobaTower and IsMobaHome, so those count as bosses here too.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsMonsterBoss(object mbase)
    {
        bool result = false;
        switch (((MonsterBase)mbase).monster_sort_id)
        {
            case 2:
            case 7:
            case 9:
            case 10:
                return true;
        }

        return result;
    }

    /// <summary>
    /// Boss test on ObjData that returns false for null data, for non-monster types and for a
    /// base_id with no MonsterBase row.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool kpy(object data)
    {
        bool result = false;
        if (data != null && ((ObjData)data).aoi_type == 5)
        {
            if (DB.MonsterBaseMap.HasKey(((ObjData)data).base_id))
            {
                var monster_base = DB.MonsterBaseMap[((ObjData)data).base_id];
                result = IsMonsterBoss(monster_base);
            }
            else
            {
                result = false;
            }
        }

        return result;
    }

    /// <summary>
    /// Same boss test as kpy, but it reads the type and class_id of a SceneAoi. The MonsterBase row
    /// is indexed without a HasKey check, and types other than 5 give false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool kpz(object aoi)
    {
        var result = false;
        switch (((SceneAoi)aoi).type)
        {
            case 5:
                var monster_base = DB.MonsterBaseMap[((SceneAoi)aoi).class_id];
                result = IsMonsterBoss(monster_base);
                break;
        }

        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsMonster(object data)
    {
        bool result = false;
        switch (((ObjData)data).aoi_type)
        {
            case 5:
                result = true;
                break;
        }

        return result;
    }

    // 精灵（魂）
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsSoul(object data)
    {
        // Compares against the named AoiObjectType constant rather than a literal number.
        return ((ObjData)data).aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_SPIRIT;
    }

    /// <summary>
    /// Matches three fixed avatar ids. GetRoleWeaponResID returns 0, meaning no weapon model,
    /// whenever the avatar is one of them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsWeddingCloth(int avatar_id)
    {
        bool result = avatar_id == 10130003 || avatar_id == 10130009 || avatar_id == 10130010;
        return result;
    }

    /// <summary>
    /// Resolves the weapon model resource id. weapon_id -1 gives 0 and -2 gives one fixed id, and
    /// both skip every later rule, including the wedding check.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetRoleWeaponResID(int weapon_id, int prof, int gender, int avatar_id, int suite_id, bool is_bianshen)
    {
        int result = 0;

        switch (weapon_id)
        {
            case -1:
                result = 0;
                break;

            case -2:
                result = 10013098;
                break;

            default:
                {
                    // A transformed role with a positive suite_id takes its weapon from the
                    // BianshenBase row's equip_id_1. Otherwise the weapon id is used only if it is
                    // positive and present in EquipBaseMap. An exception is logged and leaves
                    // result at 0, because the assignment never completes.
                    try
                    {
                        result = 0;
                        if (suite_id > 0 && is_bianshen)
                        {
                            BianshenBase bianshen_base = PluginMM.bianshen.model.getBianshenInfo(suite_id, prof);
                            result = DBUtils.GetEquipResId(bianshen_base.equip_id_1, gender, prof);
                        }
                        else if (weapon_id > 0 && DB.EquipBaseMap.HasKey(weapon_id))
                        {
                            result = DBUtils.GetEquipResId(weapon_id, gender, prof);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.LogError("@缺少武器资源配置{weapon_id}", weapon_id);
                    }

                    // A zero result falls back to a default per profession; this includes
                    // weapon_id 0, which fails the positive test. For example, weapon_id 0 with
                    // prof 2 gives 10012002, while a prof outside 1 to 3 stays 0.
                    if (result == 0)
                    {
                        if (prof == 1)
                        {
                            result = 10011002;
                        }
                        else if (prof == 2)
                        {
                            result = 10012002;
                        }
                        else if (prof == 3)
                        {
                            result = 10013003;
                        }
                    }

                    // This check comes last, so a wedding avatar clears even the fallback weapon.
                    if (IsWeddingCloth(avatar_id))
                    {
                        result = 0;
                    }
                    break;
                }
        }

        return result;
    }

    /// <summary>
    /// Profession 2 maps to skill 10201 and profession 3 to 10301. Profession 1 and any other value
    /// get 10101. The SkillBaseMap row is returned directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static SkillBase GetDefaultNormalSkill(int prof)
    {
        int num = 10101;
        if (prof == 2)
        {
            num = 10201;
        }
        else
        {
            if (prof == 3)
            {
                num = 10301;
            }
        }

        return DB.SkillBaseMap[num];
    }

    /// <summary>
    /// Gives the default avatar equip for a profession, with a separate set of three ids while
    /// CreateRoleControl.IsMajia is set. A profession outside 1 to 3 yields 0 in either set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetDefaultRoleEquipID(int prof)
    {
        int result = 0;
        if (CreateRoleControl.IsMajia)
        {
            if (prof == 1)
            {
                result = 10130068;
            }
            else
            {
                if (prof == 2)
                {
                    result = 10130069;
                }
                else
                {
                    if (prof == 3)
                    {
                        result = 10130070;
                    }
                }
            }
        }
        else
        {
            if (prof == 1)
            {
                result = 10071001;
            }
            else
            {
                if (prof == 2)
                {
                    result = 10072001;
                }
                else
                {
                    if (prof == 3)
                    {
                        result = 10073001;
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Body model resource id without cloth colour. An avatar_equip_id of 0 is first replaced by
    /// the profession default. A transformed role with a positive suite_id uses the BianshenBase
    /// row's equip_id_2 instead and ignores the avatar.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetOriginalRoleResId(int avatar_equip_id, int gender, int prof, int suite_id = 0, bool is_suite_bian = false)
    {
        int result = 0;
        if (avatar_equip_id == 0)
        {
            avatar_equip_id = GetDefaultRoleEquipID(prof);
        }

        if (suite_id > 0 && is_suite_bian)
        {
            BianshenBase bianshen_base = PluginMM.bianshen.model.getBianshenInfo(suite_id, prof);
            result = DBUtils.GetEquipResId(bianshen_base.equip_id_2, gender, prof);
        }
        else
        {
            result = DBUtils.GetEquipResId(avatar_equip_id, gender, prof);
        }

        return result;
    }

    /// <summary>
    /// Resolves the body model the same way as GetOriginalRoleResId, then applies a cloth colour
    /// variant on top.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetRoleResId(int avatar_equip_id, int gender, int prof, int suite_id = 0, bool is_suite_bian = false, int cloth_color = 0)
    {
        int result = 0;
        if (avatar_equip_id == 0)
        {
            avatar_equip_id = GetDefaultRoleEquipID(prof);
        }

        if (suite_id > 0 && is_suite_bian)
        {
            BianshenBase bianshen_base = PluginMM.bianshen.model.getBianshenInfo(suite_id, prof);
            result = DBUtils.GetEquipResId(bianshen_base.equip_id_2, gender, prof);
        }
        else
        {
            result = DBUtils.GetEquipResId(avatar_equip_id, gender, prof);
        }

        // Colours 0 and 1 keep the base model. For colour n of 2 or more, the ClothColorConfig row
        // keyed by the resolved id must hold at least n-1 cloth_ids, and entry n-2 replaces the
        // result. So colour 2 takes cloth_ids[0], and colour 3 needs Length 2 or more and takes
        // cloth_ids[1].
        if (cloth_color > 1 && DB.ClothColorConfigMap.HasKey(result))
        {
            ClothColorConfig cloth_config = DB.ClothColorConfigMap[result];
            if (cloth_config.cloth_ids != null && cloth_config.cloth_ids.Length >= cloth_color - 1)
            {
                result = cloth_config.cloth_ids[cloth_color - 2];
            }
        }

        return result;
    }

    /// <summary>
    /// Builds a hair option id from the body model's ClothColorConfig row. It returns 0 when res_id
    /// has no row, or when the colour or style index goes past the row's arrays.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetHairResId(int res_id, int prof, int gender, int hair_color, int hair_style)
    {
        int result = 0;
        if (DB.ClothColorConfigMap.HasKey(res_id))
        {
            ClothColorConfig cloth_config = DB.ClothColorConfigMap[res_id];
            // A value of 0 is treated as the first colour or style, so both indexes are 1-based
            // from here on.
            if (hair_color == 0)
            {
                hair_color = 1;
            }

            if (hair_style == 0)
            {
                hair_style = 1;
            }

            if (cloth_config.hair_color_ids.Length >= hair_color && cloth_config.hair_style_ids.Length >= hair_style)
            {
                // Example: prof 2, gender 1, hair_style_ids[0] = 3 and hair_color 2 give 90000000
                // + (1*2+1)*10000 + 3*100 + 2 = 90030302. The style id and colour must both stay
                // below 100 to keep their digit fields apart.
                int option_id = 90000000 + ((prof - 1) * 2 + gender) * 10000 + cloth_config.hair_style_ids[hair_style - 1] * 100 + hair_color;
                result = option_id;
            }
        }

        return result;
    }

    /// <summary>
    /// Gender 1 gets one fixed picture id, and every other value, including 0, gets the other.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetRoleDefaultPicId(int gender)
    {
        return gender == 1 ? 1303001 : 1304001;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ObjAppear CreateAppear(object adata)
    {
        ObjAppear objAppear;
        // Chooses the subclass from the runtime type, testing RoleAppearData before
        // FighterAppearData. Anything else becomes an ItemAppear.
        if (adata is RoleAppearData)
        {
            objAppear = new RoleAppear();
        }
        else
        {
            if (adata is FighterAppearData)
            {
                objAppear = new FighterAppear();
            }
            else
            {
                objAppear = new ItemAppear();
            }
        }

        // The cast here is unconditional, so adata must be an ObjAppearData. A Default model
        // quality is lowered to Low, and any explicit quality is copied across unchanged.
        ObjModelQuality objModelQuality = ((ObjAppearData)adata).model_quality;
        if (objModelQuality == ObjModelQuality.Default)
        {
            objAppear.model_quality = ObjModelQuality.Low;
        }
        else
        {
            objAppear.model_quality = objModelQuality;
        }

        return objAppear;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsDead(object data)
    {
        bool result;
        // Types 8, 6, 20, 10 and 23 never count as dead whatever their hp. Every other type is
        // dead at hp 0 or below.
        if (((ObjData)data).aoi_type == 8 || ((ObjData)data).aoi_type == 6 || ((ObjData)data).aoi_type == 20 || ((ObjData)data).aoi_type == 10 || ((ObjData)data).aoi_type == 23)
        {
            result = false;
        }
        else
        {
            result = ((ObjData)data).hp <= 0L;
        }

        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float GetAppearModelTimes(object adata)
    {
        // The model scale starts at 1 and changes only when the matching base row sets it. Values
        // for monster, beast (type 11) and guard NPC (type 4) are taken as stored.
        float num = 1f;
        if (((ObjData)adata).aoi_type == 5)
        {
            MonsterBase monsterBase = DB.MonsterBaseMap[((ObjData)adata).base_id];
            if (monsterBase != null)
            {
                num = monsterBase.model_times;
            }
        }
        else
        {
            if (((ObjData)adata).aoi_type == 11)
            {
                BeastBase beastBase = DB.BeastBaseMap[((ObjData)adata).base_id];
                if (beastBase != null)
                {
                    num = beastBase.model_times;
                }
            }
            else
            {
                if (((ObjData)adata).aoi_type == 4)
                {
                    GuardNpcBase guardNpcBase = DB.GuardNpcBaseMap[((ObjData)adata).base_id];
                    if (guardNpcBase != null)
                    {
                        num = guardNpcBase.model_times;
                    }
                }
                else
                {
                    if (((ObjData)adata).aoi_type == 6)
                    {
                        NpcBase npcBase = DB.NpcBaseMap[((ObjData)adata).base_id];
                        if (npcBase != null)
                        {
                            num = npcBase.model_times;
                        }

                        // NPC scales below 0.1 are treated as unset and reset to 1, so 0.05
                        // becomes 1 while 0.1 is kept.
                        if (num < 0.1f)
                        {
                            num = 1f;
                        }
                    }
                    else
                    {
                        if (((ObjData)adata).aoi_type == 23)
                        {
                            EquipBase equipBase = DB.EquipBaseMap[((ObjData)adata).base_id];
                            if (equipBase != null)
                            {
                                // Type 23 reads gs_model_times from EquipBase, and a zero or
                                // negative value falls back to 1.
                                num = equipBase.gs_model_times;
                                if (num <= 0f)
                                {
                                    num = 1f;
                                }
                            }
                        }
                    }
                }
            }
        }

        return num;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float GetModelBaseHeight(object data, object appear)
    {
        float height;
        // Two specific monster base ids get a fixed 4.2. Otherwise the appear's own Height is
        // used, or 2 when there is no appear object.
        if (((ObjData)data).aoi_type == 5 && (((ObjData)data).base_id == 90006999 || ((ObjData)data).base_id == 90006998))
        {
            height = 4.2f;
        }
        else
        {
            if (appear != null)
            {
                height = ((ObjAppear)appear).Height;
            }
            else
            {
                height = 2f;
            }
        }

        return height;
    }

    /// <summary>
    /// Tower or home test that accepts null: null data, non-monsters and base ids with no
    /// MonsterBase row all give false, and sort ids 9 and 10 give true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsMobaTowerOrHome(object data)
    {
        bool flag = false;
        if (data == null)
        {
            flag = false;
            return flag;
        }

        if (((ObjData)data).aoi_type == 5)
        {
            if (DB.MonsterBaseMap.HasKey(((ObjData)data).base_id))
            {
                MonsterBase monsterBase = DB.MonsterBaseMap[((ObjData)data).base_id];
                flag = (monsterBase.monster_sort_id == 9 || monsterBase.monster_sort_id == 10);
            }
            else
            {
                flag = false;
            }
        }

        return flag;
    }

    /// <summary>
    /// Expects non-null data and reads the MonsterBase row directly for monsters. Sort id 9 alone
    /// gives true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsMobaTower(object data)
    {
        bool flag = false;
        if (((ObjData)data).aoi_type == 5)
        {
            MonsterBase monsterBase = DB.MonsterBaseMap[((ObjData)data).base_id];
            flag = (monsterBase.monster_sort_id == 9);
        }

        return flag;
    }

    /// <summary>
    /// Same pattern as IsMobaTower; sort id 10 alone gives true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsMobaHome(object data)
    {
        bool flag = false;
        if (((ObjData)data).aoi_type == 5)
        {
            MonsterBase monsterBase = DB.MonsterBaseMap[((ObjData)data).base_id];
            flag = (monsterBase.monster_sort_id == 10);
        }

        return flag;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetObjSnapshot(object data)
    {
        // Appends aoi_id and hp, then nick, max_hp and level when the appear data is
        // FighterAppearData. The values are joined back to back with no separators.
        StringBuilder stringBuilder = new StringBuilder(64);
        stringBuilder.Append(((ObjData)data).aoi_id);
        stringBuilder.Append(((ObjData)data).hp);
        var fighterAppear = ((ObjData)data).appear as FighterAppearData;
        if (fighterAppear != null)
        {
            stringBuilder.Append(fighterAppear.nick);
            stringBuilder.Append(fighterAppear.max_hp);
            stringBuilder.Append(fighterAppear.GetLevel());
        }
        
        return stringBuilder.ToString();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static BaseBundle GetAnimBundle(int res_id, bool is_fastest)
    {
        BaseBundle result = null;
        // A res_id with an art config entry loads an AnimatBundle by that entry's res_name.
        // Otherwise a prefab name is derived from the decimal res_id text and a PrefabBundle is
        // loaded. is_fastest is passed through in both cases.
        var art_res = DBUtils.GetArtConfig(res_id);
        if (art_res != null)
        {
            result = BundleManager.GetBundle<AnimatBundle>(art_res.res_name, is_fastest);
        }
        else
        {
            var resname = PrefabBundle.GetResName(res_id.ToString());
            result = BundleManager.GetBundle<PrefabBundle>(resname, is_fastest);
        }

        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float GetDistanceWithBodySize(object d1, object d2)
    {
        float num;

        // Only the 2D distance between the two positions is computed; no body size term is
        // applied. The result is then clamped so it is never negative.
        num = MathUtils.Distance2D(((ObjData)d1).pos, ((ObjData)d2).pos);
        if (num < 0f)
        {
            num = 0f;
        }

        return num;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ObjBehaviour FindByAoiType(IEnumerable<ObjBehaviour> list, params int[] aoi_types)
    {
        // Returns the first object, in enumeration order, whose aoi_type is in aoi_types. A null
        // list or no match gives null.
        if (list != null)
        {
            foreach (ObjBehaviour current in list)
            {
                if (ArrayUtils.Contains<int>(aoi_types, (int)current.Data.aoi_type))
                {
                    return current;
                }
            }
        }

        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsMainRoleEnemy(object target)
    {
        bool result = false;
        var scene = PluginMM.scene.CurrentBehavior;
        var ob = PluginMM.mainRole.GetMainRole();
        // The cast to UnityEngine.Object makes this null test use Unity's equality, which also
        // treats a destroyed object as null. Only ObjCampType.Enemy from the current scene's
        // GetCamp yields true.
        if (ob != null && (UnityEngine.Object)target != null && scene.GetCamp(ob.Data, ((ObjBehaviour)target).Data) == ObjCampType.Enemy)
        {
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Players and robots count when their RoleAppearData gcid is in the team model. Other objects
    /// defer to the object named by master_aoi_id, tested again by this same method, so an object
    /// whose master is a teammate counts.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsMainRoleTeamMember(object target)
    {
        var result = false;
        bool flag = IsPlayerOrRobot(((ObjBehaviour)target).Data.aoi_type);
        if (flag)
        {
            var roleData = ((ObjBehaviour)target).Data.appear as RoleAppearData;
            bool flag2 = roleData != null;
            if (flag2)
            {
                result = PluginMM.team.model.IsInTeam(roleData.gcid);
            }
            else
            {
                result = false;
            }
        }
        else
        {
            // Missing role appear data, a master_aoi_id of 0 or less, or a master absent from the
            // registry all give false.
            flag = ((ObjBehaviour)target).Data.master_aoi_id > 0;
            if (flag)
            {
                ObjBehaviour objBehaviour =
                    PluginMM.obj.GetObject(((ObjBehaviour)target).Data.master_aoi_id, false);
                flag = (objBehaviour != null);
                if (flag)
                {
                    result = IsMainRoleTeamMember(objBehaviour);
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
        }

        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float GetHpRate(object data)
    {
        var appear = ((ObjData)data).appear as FighterAppearData;
        // Without FighterAppearData the object's own hp becomes the divisor, giving 1 for any
        // positive hp. Example: hp 250 with max_hp 1000 gives 0.25, and hp above max_hp clamps to
        // 1.
        long num = (appear != null) ? appear.max_hp : ((ObjData)data).hp;
        var result = UnityEngine.Mathf.Clamp01(((ObjData)data).hp / (float)num);
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetAttackActionId(object data, bool is_lianzhao)
    {
        int result;
        // Non-players always use action 1, and combo attacks (is_lianzhao) use 3.
        if (!IsPlayerOrRobot(((ObjData)data).aoi_type))
        {
            result = 1;
        }
        else
        {
            if (is_lianzhao)
            {
                result = 3;
            }
            else if (UnityEngine.Random.Range(1, 100) <= 30)
            {
                result = 1;
            }
            else
            {
                result = 2;
            }
        }

        return result;
    }

    /// <summary>
    /// Encodes a model quality into a res id as a negative number: 1234 becomes -12341 for High and
    /// -12342 for any other quality. The id is normalised first, so re-encoding an already encoded
    /// id replaces its quality digit. Ids with no ArtConfigMap row come back plain.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetModelQualityResId(int res_id, ObjModelQuality model_quality)
    {
        int result;
        res_id = GetOriResId(res_id);
        if (DB.ArtConfigMap.HasKey(res_id))
        {
            switch (model_quality)
            {
                case ObjModelQuality.High:
                    // res_id * 10 + 2 must fit in an int, which holds for ids up to 214748364.
                    result = -(res_id * 10 + 1);
                    return result;
                default:
                    result = -(res_id * 10 + 2);
                    return result;
            }
        }

        result = res_id;
        return result;
    }

    /// <summary>
    /// Reverses GetModelQualityResId: -12342 gives ori_res_id 1234 and model_quality 2. Any id of 0
    /// or above passes through with quality 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetOriResId(int res_id, out int ori_res_id, out int model_quality)
    {
        bool flag = res_id >= 0;
        if (flag)
        {
            ori_res_id = res_id;
            model_quality = 0;
        }
        else
        {
            res_id = -res_id;
            ori_res_id = res_id / 10;
            model_quality = res_id % 10;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetOriResId(int res_id)
    {
        int result;
        if (res_id >= 0)
        {
            result = res_id;
        }
        else
        {
            // Unary minus binds before the division, so -12341 becomes 12341 and then 1234.
            result = -res_id / 10;
        }

        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsSelfRole(ulong gcid)
    {
        // A gcid of 0 counts as the local role, as does the main role's own mr_gcid.
        return gcid == 0ul || gcid == PluginMM.role.model.mr_gcid;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsSelfRole<T>(T mpanel)
    {
        // Because GetGcid falls back to mr_gcid, a panel that does not implement IMPanelGetGcid,
        // or that reports 0, is treated as the local role's panel.
        var gcid = GetGcid(mpanel);

        return IsSelfRole(gcid);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ulong GetGcid(object mpanel)
    {
        ulong gcid = 0;
        // The gcid falls back to the main role's mr_gcid both when the interface is missing and
        // when the panel reports 0. The result can therefore be 0 only if mr_gcid is 0.
        if (mpanel is IMPanelGetGcid panel)
        {
            gcid = panel.GetGcid();

            if (gcid == 0)
            {
                gcid = PluginMM.role.model.mr_gcid;
            }
        }
        else
        {
            gcid = PluginMM.role.model.mr_gcid;
        }

        return gcid;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetAidByGcid(ulong gcid)
    {
        // The area id is the upper 32 bits of the gcid.
        return (int) (gcid >> 32);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetCidByGcid(ulong gcid)
    {
        // The character id is the lower 32 bits. After the cast to int, values of 2^31 and up come
        // back negative.
        return (int) (gcid & 0xFFFFFFFFu);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsSameAid(ulong gcid1, ulong gcid2)
    {
        // Only the upper 32 bits are compared, so any two characters from the same area match.
        return gcid1 >> 32 == gcid2 >> 32;
    }

    /// <summary>
    /// Inverse of the two getters above: area 5 with cid 7 gives (5 &lt;&lt; 32) + 7 = 21474836487.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ulong GetGcid(int area_id, int cid)
    {
        ulong gcid = (ulong) area_id;
        gcid <<= 32;
        gcid += (ulong) cid;

        return gcid;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetMonsterHeadIcon(int monster_id)
    {
        // Looks the monster up directly in MonsterBaseMap and passes the row to the object
        // overload.
        return GetMonsterHeadIcon(DB.MonsterBaseMap[monster_id]);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetMonsterHeadIcon(object mbase)
    {
        string result;
        if (mbase == null)
        {
            result = "";
        }
        else
        {
            // Builds a resource path from pic_id, so pic_id 42 gives "Icon/MonsterHeadIcon/42". A
            // null base or a pic_id of 0 gives an empty string.
            if (((MonsterBase)mbase).pic_id != 0)
            {
                result = $"Icon/MonsterHeadIcon/{((MonsterBase)mbase).pic_id}";
            }
            else
            {
                result = "";
            }
        }

        return result;
    }

    /// <summary>
    /// Only profession 3 gets a walk sound id. Professions 1 and 2, and any other value, return 0,
    /// and gender is never read.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    //取走路音效
    public static int GetRoleWalkSound(int prof, int gender)
    {
        int result;
        switch (prof)
        {
            case 1:
            case 2:
                result = 0;
                break;
            case 3:
                result = 10003;
                break;
            default:
                result = 0;
                break;
        }

        return result;
    }

    /// <summary>
    /// True for exactly four fixed monster base ids.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsGoldBoxMonster(int base_id)
    {
        bool result;
        if (base_id == 60002001 || base_id == 60002002 || base_id == 60002003 || base_id == 60002004)
        {
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Reads horse_id from the NPC's role_appear table as text and returns true only for a value
    /// above 0. A null or empty table, or a missing key, gives false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    //是否是npc是否有马
    public static bool IsNpcHasHorse(object nbase)
    {
        var ht = ((NpcBase) nbase).role_appear;
        if (ht == null || ht.Count == 0)
        {
            return false;
        }

        if (ht.ContainsKey("horse_id"))
        {
            var id = ConvertUtils.ToInt(ht["horse_id"].ToString());
            return id > 0 ? true : false;
        }

        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ObjAppearData CreateNpcAppearData(int npc_id, bool with_horse = true)
    {
        // The NpcBase row is read before the special-id checks below, so it is looked up even for
        // the ids that never use it.
        NpcBase cfg = DB.NpcBaseMap[npc_id];
        Hashtable ht = cfg.role_appear;

        // Five fixed npc id groups return NvshenAppearData with base id 116. They differ in
        // yueqi_id (1 to 4), or for 10099 in horse_id 106, and return before role_appear is
        // consulted or with_horse is applied.
        if (npc_id == 10100)
        {
            NvshenAppearData nv = new NvshenAppearData();
            nv.SetBaseId(116);
            nv.yueqi_id = 1;
            return nv;
        }

        if (npc_id == 10093 || npc_id == 10094 || npc_id == 10095)
        {
            NvshenAppearData nv = new NvshenAppearData();
            nv.SetBaseId(116);
            nv.yueqi_id = 2;
            return nv;
        }

        if (npc_id == 10096 || npc_id == 10097 || npc_id == 10098)
        {
            NvshenAppearData nv = new NvshenAppearData();
            nv.SetBaseId(116);
            nv.yueqi_id = 3;
            return nv;
        }

        if (npc_id == 10101)
        {
            NvshenAppearData nv = new NvshenAppearData();
            nv.SetBaseId(116);
            nv.yueqi_id = 4;
            return nv;
        }

        if (npc_id == 10099)
        {
            NvshenAppearData nv = new NvshenAppearData();
            nv.SetBaseId(116);
            nv.horse_id = 106;
            return nv;
        }

        // NPCs with a non-empty role_appear table are drawn as roles and take the config nick. All
        // others get plain NpcAppearData keyed by npc_id.
        if (ht != null && ht.Count != 0)
        {
            RoleAppearData hRole = CreateRoleAppearFromHt(ht, with_horse);
            hRole.nick = cfg.nick;
            return hRole;
        }

        NpcAppearData npc_data = new NpcAppearData();
        npc_data.SetBaseId(npc_id);
        return npc_data;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static RoleAppearData CreateRoleAppearFromHt(object ha, bool with_horse = false)
    {
        // Each recognised key is copied into a new RoleAppearData, and an absent key leaves its
        // field at the default. Every value goes through ToString and then ConvertUtils.ToInt.
        RoleAppearData appear = new RoleAppearData();

        if (((Hashtable)ha).ContainsKey("prof"))
        {
            // prof and gender are cast to byte, so a stored 257 would become 1.
            appear.prof = (byte)ConvertUtils.ToInt(((Hashtable)ha)["prof"].ToString());
        }

        if (((Hashtable)ha).ContainsKey("gender"))
        {
            appear.gender = (byte)ConvertUtils.ToInt(((Hashtable)ha)["gender"].ToString());
        }

        if (((Hashtable)ha).ContainsKey("weaponid"))
        {
            appear.weaponid = ConvertUtils.ToInt(((Hashtable)ha)["weaponid"].ToString());
        }

        if (((Hashtable)ha).ContainsKey("avatar_id"))
        {
            appear.avatar_id = ConvertUtils.ToInt(((Hashtable)ha)["avatar_id"].ToString());
        }

        if (((Hashtable)ha).ContainsKey("wing_equip_id"))
        {
            appear.wing_equip_id = ConvertUtils.ToInt(((Hashtable)ha)["wing_equip_id"].ToString());
        }

        if (((Hashtable)ha).ContainsKey("shenbing_id"))
        {
            appear.shenbing_id = ConvertUtils.ToInt(((Hashtable)ha)["shenbing_id"].ToString());
        }

        // horse_id is read only when with_horse is set, and horse_skin_equip_id only together with
        // it.
        if (with_horse && ((Hashtable)ha).ContainsKey("horse_id"))
        {
            appear.horse_id = ConvertUtils.ToInt(((Hashtable)ha)["horse_id"].ToString());

            if (((Hashtable)ha).ContainsKey("horse_skin_equip_id"))
            {
                appear.horse_skin_equip_id = ConvertUtils.ToInt(((Hashtable)ha)["horse_skin_equip_id"].ToString());
            }
        }

        // Only the presence of the cartoon key matters. Its value is never read, and both expiry
        // fields are set to int.MaxValue.
        if (((Hashtable)ha).ContainsKey("cartoon"))
        {
            appear.weapon_expire = int.MaxValue;
            appear.partical_expire = int.MaxValue;
        }

        if (((Hashtable)ha).ContainsKey("cloth_color"))
        {
            appear.cloth_color = ConvertUtils.ToInt(((Hashtable)ha)["cloth_color"].ToString());
        }

        if (((Hashtable)ha).ContainsKey("hairstyle"))
        {
            appear.hairstyle = ConvertUtils.ToInt(((Hashtable)ha)["hairstyle"].ToString());
        }

        if (((Hashtable)ha).ContainsKey("hair_color"))
        {
            appear.hair_color = ConvertUtils.ToInt(((Hashtable)ha)["hair_color"].ToString());
        }

        return appear;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string gcid2unique_key(ulong gcid)
    {
        // The key is built as "aid_cid" from the two halves of the gcid. Asserts require a
        // positive area id and a nonzero character id.
        int aid = (int)(gcid >> 32);
        uint cid = (uint)(gcid & 0xFFFFFFFF);
        string result;
        PBAssert.AssertTrue(aid > 0);
        PBAssert.AssertTrue(cid != 0);
        // The area id is raised by the gap between the proxy's voucher_aid and its aid when it is
        // below that gap. With voucher_aid 1005 and aid 5 the gap is 1000, so area 3 becomes 1003
        // and the key "1003_cid", while area 2000 stays unchanged.
        int diff = BaseMM.base_loader.model.server_proxy.voucher_aid - BaseMM.base_loader.model.server_proxy.aid;
        if (aid < diff)
        {
            aid += diff;
            PBAssert.AssertTrue(aid > 0);
        }

        result = $"{aid}_{cid}";

        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static NpcTalkTipsHandler GetNpcTalkTipsHandler(object npc_base)
    {
        NpcTalkTipsHandler result;
        // NPCs carrying sort id 1 get their tips from the global_charm plugin. Otherwise,
        // non-empty tips text yields a handler that returns it, and empty or null tips yield no
        // handler.
        if (ArrayUtils.Contains<int>(((NpcBase)npc_base).npc_sort_ids, 1))
        {
            result = new NpcTalkTipsHandler(PluginMM.global_charm.GetNpcTalkTips);
        }
        else
        {
            if (string.IsNullOrEmpty(((NpcBase)npc_base).tips))
            {
                result = null;
            }
            else
            {
                result = new NpcTalkTipsHandler(GetNpcTalkTips_Default);
            }
        }

        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string GetNpcTalkTips_Default(object npc_base)
    {
        return ((NpcBase)npc_base).tips;
    }

    /// <summary>
    /// An NPC is normal when npc_sort_ids is null, empty or all zeros. Any nonzero entry returns
    /// false at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // check npc is a normal npc
    public static bool IsNormalNpc(object npc)
    {
        int[] npc_types = ((NpcBase) npc).npc_sort_ids;
        if (npc_types != null)
        {
            for (int i = 0; i < npc_types.Length; i++)
            {
                int tid = npc_types[i];
                if (tid != 0)
                {
                    return false;
                }
            }
            return true;
        }

        return true;
    }

    /// <summary>
    /// A monster qualifies when its MonsterBase del_delay_sec is above 60; exactly 60 does not.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsLinweiBoss(object obj)
    {
        bool result = false;
        if (((ObjData)obj).aoi_type == 5)
        {
            MonsterBase monsterBase = DB.MonsterBaseMap[((ObjData)obj).base_id];
            result = (monsterBase.del_delay_sec > 60);
        }

        return result;
    }

    /// <summary>
    /// Needs a nonzero res_id and a sort_id between 1 and 100 inclusive; 0 or 101 gives false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // 判断传送点是否存在外形
    public static bool IsTransmitHasAppear(object tbase)
    {
        bool result;
        if (((TransferDotBase)tbase).res_id == 0)
        {
            result = false;
        }
        else
        {
            if (((TransferDotBase)tbase).sort_id < 1 || ((TransferDotBase)tbase).sort_id > 100)
            {
                result = false;
            }
            else
            {
                result = true;
            }
        }

        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetHeadInfoGangTitle(object data)
    {
        // Returns null unless data is a player or robot that has RoleAppearData and a non-empty
        // gang_title.
        if (data == null || !IsPlayerOrRobot(((ObjData)data).aoi_type) || ((ObjData)data).appear == null)
        {
            return null;
        }

        var roleAppear = ((ObjData)data).appear as RoleAppearData;
        if (roleAppear == null)
        {
            return null;
        }

        var title = roleAppear.gang_title;
        if (string.IsNullOrEmpty(title))
        {
            return null;
        }

        string result;
        // gang_job values 2 to 5 each select their own format string around the title. Any other
        // job, including 0 or 1, uses the shared default.
        switch (roleAppear.gang_job)
        {
            case 2:
                result = string.Format(Lang.GetString(223916), roleAppear.gang_title);
                break;
            case 3:
                result = string.Format(Lang.GetString(223870), roleAppear.gang_title);
                break;
            case 4:
                result = string.Format(Lang.GetString(223764), roleAppear.gang_title);
                break;
            case 5:
                result = string.Format(Lang.GetString(223812), roleAppear.gang_title);
                break;
            default:
                result = string.Format(Lang.GetString(223952), roleAppear.gang_title);
                break;
        }

        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    //target是否是self的仇恨目标
    public static bool IsHate(object self, object target)
    {
        bool selfIsMainRoleOrPet = PluginMM.mainRole.IsMainRoleOrPet((ObjData)self);
        bool targetIsMainRoleOrPet = PluginMM.mainRole.IsMainRoleOrPet((ObjData)target);
        // Applies only when self or target is the main role or its pet; otherwise the result is
        // false.
        if (!selfIsMainRoleOrPet && !targetIsMainRoleOrPet)
        {
            return false;
        }

        ObjBehaviour masterTarget;
        // When both sides are the main role or pet, the target's master is the one checked.
        if (selfIsMainRoleOrPet)
        {
            masterTarget = PluginMM.obj.GetObject(((ObjData)target).SelfMasterId, false);
        }
        else
        {
            masterTarget = PluginMM.obj.GetObject(((ObjData)self).SelfMasterId, false);
        }

        // The master found through SelfMasterId must be a registered player (aoi_type 1) with
        // RoleAppearData. Its gcid is then looked up in the main role's hate list.
        if (masterTarget == null || masterTarget.Data.aoi_type != 1 || masterTarget.Data.appear == null)
        {
            return false;
        }

        var roleAppear = masterTarget.Data.appear as RoleAppearData;
        if (roleAppear == null)
        {
            return false;
        }

        return PluginMM.mainRole.model.InHateList((long)roleAppear.gcid);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ObjData GetMasterObjData(object data)
    {
        // Follows master_aoi_id one level only. With no master, or a master missing from the
        // registry, the object's own data is returned.
        if (((ObjData) data).master_aoi_id > 0)
        {
            ObjBehaviour ob_master = PluginMM.obj.GetObject(((ObjData) data).master_aoi_id, false);
            if (ob_master != null)
            {
                data = ob_master.Data;
            }
        }

        ObjData result = (ObjData) data;
        return result;
    }

    /// <summary>
    /// IsXueQiao, IsShiZi, IsMoTuo, IsSaozhou and IsMoTuo2 each test membership in a fixed list of
    /// equip ids, with no table lookup.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsXueQiao(int equip_id)
    {
        return equip_id == 21010550 || equip_id == 21010551 
                                    || equip_id == 21010552 || equip_id == 21010553;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsShiZi(int equip_id)
    {
        return equip_id == 21011270 || equip_id == 21011271 
                                    || equip_id == 21011272;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsMoTuo(int equip_id)
    {
        return equip_id == 21010810 || equip_id == 21010811 
    || equip_id == 21010812 || equip_id == 21010813 
    || equip_id == 21010815 || equip_id == 21010816 
    || equip_id == 21010817 || equip_id == 21010818 
    || equip_id == 21010819 || equip_id == 21010820 
    || equip_id == 21010821 || equip_id == 21010822;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsSaozhou(int equip_id)
    {
        return equip_id == 21011412 || equip_id == 21011413
                                    || equip_id == 21011414 || equip_id == 21011415;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsMoTuo2(int equip_id)
    {
        return equip_id == 21011362;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsGuoShenChe(int equip_id)
    {
        bool result;
        // Matched by the EquipBase row's res_id string being "cart1"; an equip id with no row
        // gives false.
        if (DB.EquipBaseMap.HasKey(equip_id) == false)
        {
            result = false;
        }
        else
        {
            bool flag = DB.EquipBaseMap[equip_id].res_id == "cart1";
            result = flag;
        }

        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static EffectsEx GetFightEffectEx(object obj)
    {
        EffectsEx result;
        // The object's own fight_attrib must be non-null even when the master's effects are
        // returned.
        if (((ObjBehaviour)obj).Data.fight_attrib == null)
        {
            result = null;
        }
        else
        {
            // Players and robots use their own effect_ex. Other objects borrow their Master's when
            // it has fight_attrib, and otherwise get null.
            if (IsPlayerOrRobot(((ObjBehaviour)obj).Data.aoi_type))
            {
                result = ((ObjBehaviour)obj).Data.fight_attrib.effect_ex;
            }
            else if (((ObjBehaviour)obj).Master != null && ((ObjBehaviour)obj).Master.Data.fight_attrib != null)
            {
                result = ((ObjBehaviour)obj).Master.Data.fight_attrib.effect_ex;
            }
            else
            {
                result = null;
            }
        }

        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ClearHorseData(object rp)
    {
        // Sets the horse, horse skin and dragon star fields of the role appear data to 0, and does
        // nothing for null.
        if (rp != null)
        {
            ((RoleAppearData)rp).horse_id = 0;
            ((RoleAppearData)rp).horse_skin_equip_id = 0;
            ((RoleAppearData)rp).dragon_star_id = 0;
        }
    }


    // 对象的名字有效 (对象还在)
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsValid(string name)
    {
        // Treats a null or empty name as an object that is gone.
        return !string.IsNullOrEmpty(name);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsMainRole(object data)
    {
        // Both operands are typed object, so this is a reference comparison with the main role's
        // data instance.
        return data != null && data == PluginMM.mainRole.GetMainRoleData();
    }

    // 帮派驻地的怪
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsGuildHome(object data)
    {
        return IsMonsterSort(data, 11); // value not fixed by the code
    }

    // 摆摊的怪
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsStallMonster(object data)
    {
        return IsMonsterSort(data, 12); // value not fixed by the code
    }

    /// <summary>
    /// Shared by IsGuildHome and IsStallMonster. Null data, non-monsters and base ids with no
    /// MonsterBase row all give false.
    /// </summary>
    private static bool IsMonsterSort(object data, int monster_sort_id)
    {
        if (data == null || ((ObjData)data).aoi_type != 5 || !DB.MonsterBaseMap.HasKey(((ObjData)data).base_id))
        {
            return false;
        }
        return DB.MonsterBaseMap[((ObjData)data).base_id].monster_sort_id == monster_sort_id;
    }

    // 对象是否仍是本场景中的对象 (没有被移除)
    public static bool IsMy(object obj)
    {
        ObjBehaviour b = obj as ObjBehaviour;
        // True only while the registry still maps this object's aoi_id to this same instance, so a
        // removed or replaced object fails.
        return b != null && b.Data != null && PluginMM.obj.GetObject(b.Data.aoi_id, false) == b;
    }

}
