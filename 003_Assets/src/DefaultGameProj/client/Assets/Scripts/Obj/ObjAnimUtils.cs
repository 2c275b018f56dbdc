/*
 * Resolves animation settings and animation file paths for game objects. A static table gives each
 * animation type a layer and a Unity wrap mode, and small helpers derive play mode, looping and
 * playback speed from the type. The role and NPC path resolvers read an art config by resource id
 * and turn its resource name into a skeleton name. They then pick an animation name from config
 * fields, horse data or fixed names, search for matching files, and store the result, misses
 * included, in one shared string cache. Other helpers use these paths to check bundle load state
 * and read clip timing, and to attach and play a melee weapon trail.
 */
using System;
using UnityEngine;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace obj
{
    static class ObjAnimUtils
    {
        /// <summary>
        /// Filled once by the static constructor and never changed afterwards. Types missing from
        /// it make GetAnimAttrib throw a KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<ObjAnimType, ObjAnimAttrib> _attribs;

        /// <summary>
        /// Shared by GetRoleAnimFileName and GetNpcAnimFileName. It stores null for lookups that
        /// found no file, so ContainsKey is what tells a cached miss apart from a key never seen.
        /// StringDictionary keys are case-insensitive, and its indexer returns null for an absent
        /// key.
        /// </summary>
        private static StringDictionary _anim_name_cache;
        /// <summary>
        /// Loaded on the first PlayWeaponTrail call that adds a trail, then shared by every trail.
        /// If the load yields null, the next call tries again.
        /// </summary>
        private static Material _weapon_tail_mat;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ObjAnimUtils()
        {
            // Several types share a layer: Walk and Run use 6, Stun, Freeze and Dance use 35, and
            // Revive and fangdao use 40. Die has the highest layer, 41.
            var attribs = new Dictionary<ObjAnimType, ObjAnimAttrib>();
            attribs.Add(ObjAnimType.Idle, new ObjAnimAttrib { layer = 1, wrapMode = WrapMode.Loop });
            attribs.Add(ObjAnimType.NWIdle, new ObjAnimAttrib { layer = 2, wrapMode = WrapMode.Loop });
            attribs.Add(ObjAnimType.Wound, new ObjAnimAttrib { layer = 4, wrapMode = WrapMode.Once });
            attribs.Add(ObjAnimType.Combatidle, new ObjAnimAttrib { layer = 3, wrapMode = WrapMode.Loop });
            attribs.Add(ObjAnimType.HouFan, new ObjAnimAttrib { layer = 5, wrapMode = WrapMode.Once });
            attribs.Add(ObjAnimType.qishen_1, new ObjAnimAttrib { layer = 5, wrapMode = WrapMode.Once });
            attribs.Add(ObjAnimType.qishen_2, new ObjAnimAttrib { layer = 5, wrapMode = WrapMode.Once });
            attribs.Add(ObjAnimType.Walk, new ObjAnimAttrib { layer = 6, wrapMode = WrapMode.Loop });
            attribs.Add(ObjAnimType.Run, new ObjAnimAttrib { layer = 6, wrapMode = WrapMode.Loop });
            attribs.Add(ObjAnimType.Sit, new ObjAnimAttrib { layer = 7, wrapMode = WrapMode.Loop });
            attribs.Add(ObjAnimType.collection, new ObjAnimAttrib { layer = 7, wrapMode = WrapMode.Loop });
            attribs.Add(ObjAnimType.yindao, new ObjAnimAttrib { layer = 11, wrapMode = WrapMode.Once });
            attribs.Add(ObjAnimType.Custom, new ObjAnimAttrib { layer = 10, wrapMode = WrapMode.Loop });
            attribs.Add(ObjAnimType.Skill, new ObjAnimAttrib { layer = 11, wrapMode = WrapMode.Once });
            attribs.Add(ObjAnimType.Jump, new ObjAnimAttrib { layer = 14, wrapMode = WrapMode.Once });
            attribs.Add(ObjAnimType.Fly, new ObjAnimAttrib { layer = 12, wrapMode = WrapMode.Loop });
            attribs.Add(ObjAnimType.Swim, new ObjAnimAttrib { layer = 13, wrapMode = WrapMode.Loop });
            attribs.Add(ObjAnimType.Dodge, new ObjAnimAttrib { layer = 14, wrapMode = WrapMode.Once });
            attribs.Add(ObjAnimType.BePush, new ObjAnimAttrib { layer = 19, wrapMode = WrapMode.ClampForever });
            attribs.Add(ObjAnimType.Xuli, new ObjAnimAttrib { layer = 28, wrapMode = WrapMode.Once });
            attribs.Add(ObjAnimType.Attack, new ObjAnimAttrib { layer = 29, wrapMode = WrapMode.Once });
            attribs.Add(ObjAnimType.XunFengZhan, new ObjAnimAttrib { layer = 30, wrapMode = WrapMode.Loop });
            attribs.Add(ObjAnimType.Stun, new ObjAnimAttrib { layer = 35, wrapMode = WrapMode.ClampForever });
            attribs.Add(ObjAnimType.Freeze, new ObjAnimAttrib { layer = 35, wrapMode = WrapMode.ClampForever });
            attribs.Add(ObjAnimType.Dance, new ObjAnimAttrib { layer = 35, wrapMode = WrapMode.Once });
            attribs.Add(ObjAnimType.Fukong, new ObjAnimAttrib { layer = 36, wrapMode = WrapMode.ClampForever });
            attribs.Add(ObjAnimType.JiDao, new ObjAnimAttrib { layer = 37, wrapMode = WrapMode.ClampForever });
            attribs.Add(ObjAnimType.WoundInSky, new ObjAnimAttrib { layer = 38, wrapMode = WrapMode.ClampForever });
            attribs.Add(ObjAnimType.HitFlyInSky, new ObjAnimAttrib { layer = 39, wrapMode = WrapMode.ClampForever });
            attribs.Add(ObjAnimType.Revive, new ObjAnimAttrib { layer = 40, wrapMode = WrapMode.Once });
            attribs.Add(ObjAnimType.fangdao, new ObjAnimAttrib { layer = 40, wrapMode = WrapMode.Once });
            attribs.Add(ObjAnimType.Die, new ObjAnimAttrib { layer = 41, wrapMode = WrapMode.Default });
            _attribs = attribs;
            _anim_name_cache = new StringDictionary();
        }

        /// <summary>
        /// Direct dictionary lookup with no fallback; callers may only pass a type listed in the
        /// static table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObjAnimAttrib GetAnimAttrib(ObjAnimType type)
        {
            return _attribs[type];
        }

        //是否是攻击动作
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsAttackAnim(ObjAnimType type)
        {
            return type == ObjAnimType.Attack;
        }

        /// <summary>
        /// 得到模型动作播放方式
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObjAnimPlayMode GetPlayMode(ObjAnimType type)
        {
            // Die is checked on its own before the switch, and it gets Play just like the switch's
            // listed hit, sit and knock-down types.
            if (type == ObjAnimType.Die)
                return ObjAnimPlayMode.Play;
            switch (type)
            {
                case ObjAnimType.Sit:
                case ObjAnimType.Wound:
                case ObjAnimType.Fukong:
                case ObjAnimType.WoundInSky:
                case ObjAnimType.BePush:
                case ObjAnimType.HitFlyInSky:
                case ObjAnimType.JiDao:
                    {
                        return ObjAnimPlayMode.Play;
                    }
                // Every type not listed above, including Idle, Run, Attack and Skill, is blended
                // in with CrossFade.
                default: //默认是CrossFade方式
                    {
                        return ObjAnimPlayMode.CrossFade;
                    }
            }
        }

        //动画循环类型是否是永久播放
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsForever(WrapMode wrap_mode)
        {
            return wrap_mode == WrapMode.Loop || wrap_mode == WrapMode.ClampForever;
        }

        /// <summary>
        /// Only Run is scaled, by the inverse of model_times. For example, model_times 2 gives 0.5
        /// and 0.5 gives 2. A model_times of 0 gives positive infinity, since this is float
        /// division.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float GetAnimSpeed(ObjAnimType type, float model_times)
        {
            return type == ObjAnimType.Run
                ? 1f / model_times
                : 1f;
        }

        /// <summary>
        /// Builds a role animation path in a fixed order: input checks, fixed-name overrides, a
        /// cache lookup, name selection, then up to five file searches. Null is returned after a
        /// logged error when res_id is 0 or has no art config.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetRoleAnimFileName(int res_id, ObjAnimType anim_type, int weapon_type, int act_id, int horse_id, object fix_name, int avatar_id)
        {
            if (res_id == 0)
            {
                Log.LogError(StringDefine.ObjAnimUtils_GetRoleAnimFileName_19);
                return null;
            }

            var art_config = DBUtils.GetArtConfig(res_id);
            if (art_config == null)
            {
                Log.LogError(StringDefine.ObjAnimUtils_GetRoleAnimFileName_13, res_id);
                return null;
            }

            // XunFengZhan returns a fixed string right away, with no skeleton lookup and no cache
            // entry.
            if (anim_type == ObjAnimType.XunFengZhan)
                return StringDefine.ObjAnimUtils_GetRoleAnimFileName_11;

            var skeleton_name = resource.AnimatBundle.GetSkeletonName(art_config.res_name);

            // The wedding override only applies when no horse is ridden. It replaces fix_name for
            // Idle and Run, so those return at the fix_name check below.
            if (ObjUtils.IsWeddingCloth(avatar_id) && horse_id == 0) //婚礼
            {
                switch (anim_type)
                {
                    case ObjAnimType.Idle:
                        fix_name = StringDefine.ObjAnimUtils_GetRoleAnimFileName_9;
                        break;
                    case ObjAnimType.Run:
                        fix_name = StringDefine.ObjAnimUtils_GetRoleAnimFileName_10;
                        break;
                }
            }

            if (anim_type == ObjAnimType.NWIdle)
                fix_name = StringDefine.ObjAnimUtils_GetRoleAnimFileName_8;

            // The key joins res_id, skeleton, type, weapon type, act id and horse id. It leaves
            // out fix_name and avatar_id, so cached results are shared across those.
            var key = string.Format(StringDefine.ObjAnimUtils_GetRoleAnimFileName_17, res_id, skeleton_name, anim_type, weapon_type, act_id, horse_id);
            // The cache read comes before the fix_name return, but a non-null fix_name returns a
            // skeleton-based name with no file check and nothing written to the cache.
            string res = _anim_name_cache[key];
            if (fix_name != null)
                return string.Format(StringDefine.ObjAnimUtils_GetRoleAnimFileName_1, skeleton_name, fix_name);
            if (res != null || _anim_name_cache.ContainsKey(key))
                return res;

            // Default animation name is the lowercased enum name, for example "run" for
            // ObjAnimType.Run.
            string anim_name = anim_type.ToString().ToLower();
            string res_name = null;
            resource.FileInfo file_info = null;

            // Any non-null fix_name has already returned above, so fix_name is null here. This
            // assignment is therefore the only way into the branch below, which searches only for
            // a skeleton/name file for collection.
            if (anim_type == ObjAnimType.collection)
                fix_name = anim_name;

            if (fix_name != null)
            {
                res_name = string.Format(StringDefine.ObjAnimUtils_GetRoleAnimFileName_1, skeleton_name, fix_name);
                file_info = resource.FileManager.FindFileInfo(res_name);
            }
            else
            {
                // Attack with act id 3 swaps in a fixed name and resets act_id to 0, so every
                // following format uses 0 for the act id.
                if (anim_type == ObjAnimType.Attack && act_id == 3)
                {
                    anim_name = StringDefine.ObjAnimUtils_GetRoleAnimFileName_7;
                    act_id = 0;
                }

                if (anim_type == ObjAnimType.Wound)
                    anim_name = art_config.wound_name;

                // Riding a horse changes names for only four types. Combatidle is cached as a
                // miss, and Idle, Attack and Walk share one idle name that is replaced by the
                // horse's configured idle_anim when HorseAnimConfigMap has that horse. Run is
                // handled the same way with run_anim.
                if (horse_id != 0)
                {
                    if (anim_type == ObjAnimType.Combatidle)
                    {
                        _anim_name_cache.Add(key, null);
                        return null;
                    }

                    if (anim_type == ObjAnimType.Idle || anim_type == ObjAnimType.Attack || anim_type == ObjAnimType.Walk)
                    {
                        anim_name = StringDefine.ObjAnimUtils_GetRoleAnimFileName_3;
                        if (DB.HorseAnimConfigMap.HasKey(horse_id))
                            anim_name = DB.HorseAnimConfigMap[horse_id].idle_anim;
                    }
                    else if (anim_type == ObjAnimType.Run)
                    {
                        anim_name = StringDefine.ObjAnimUtils_GetRoleAnimFileName_4;
                        if (DB.HorseAnimConfigMap.HasKey(horse_id))
                            anim_name = DB.HorseAnimConfigMap[horse_id].run_anim;
                    }
                }

                res_name = string.Format(StringDefine.ObjAnimUtils_GetRoleAnimFileName_2, skeleton_name, anim_name, weapon_type, act_id);
                file_info = resource.FileManager.FindFileInfo(res_name);
            }

            // Fallback chain: the same name with weapon type 0, then a format with weapon type but
            // no act id, then a skeleton/name format, and finally the bare skeleton/name format.
            // Each step only runs if all earlier ones found nothing.
            if (file_info == null)
            {
                res_name = string.Format(StringDefine.ObjAnimUtils_GetRoleAnimFileName_2, skeleton_name, anim_name, 0, act_id);
                file_info = resource.FileManager.FindFileInfo(res_name);
            }

            if (file_info == null)
            {
                res_name = string.Format(StringDefine.ObjAnimUtils_GetRoleAnimFileName_6, skeleton_name, anim_name, weapon_type);
                file_info = resource.FileManager.FindFileInfo(res_name);
            }

            if (file_info == null)
            {
                res_name = string.Format(StringDefine.ObjAnimUtils_GetRoleAnimFileName_18, skeleton_name, anim_name);
                file_info = resource.FileManager.FindFileInfo(res_name);
            }

            if (file_info == null)
            {
                res_name = string.Format(StringDefine.ObjAnimUtils_GetRoleAnimFileName_1, skeleton_name, anim_name);
                file_info = resource.FileManager.FindFileInfo(res_name);
            }

            if (file_info != null)
                res = file_info.rel_pathname;

            // Both the key and fix_name go into the error log to show which cached entry ends up
            // null.
            if (res == null)
                Log.LogError(StringDefine.ObjAnimUtils_GetRoleAnimFileName_12, res_id, art_config.res_name, anim_type, weapon_type, act_id, horse_id, key, fix_name);

            // The result is cached even when null, so a missing file is searched and logged once
            // per key. Add is safe here because every earlier path that had the key in the cache
            // has already returned.
            _anim_name_cache.Add(key, res);
            return res;
        }

        /// <summary>
        /// Custom animations always pass a fix_name, so the result is just the formatted skeleton
        /// and post_fix name. There is no file lookup or caching, and weapon, act, horse and avatar
        /// are all 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetRoleCustomAnimFileName(int res_id, object post_fix)
        {
            return GetRoleAnimFileName(res_id, ObjAnimType.Custom, 0, 0, 0, post_fix, 0);
        }

        /// <summary>
        /// Gives a skeleton-qualified name from art config fields with no file lookup, cache or
        /// horse handling. It quietly returns null when res_id is 0 or has no config. Compared with
        /// GetNpcAnimFileName, it maps Wound and not JiDao.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAnimName(int res_id, ObjAnimType anim_type)
        {
            if (res_id == 0)
                return null;

            var art_config = DBUtils.GetArtConfig(res_id);
            if (art_config == null)
                return null;

            string name = null;
            string result = null;

            switch (anim_type)
            {
                case ObjAnimType.Idle:
                    name = art_config.idle_name;
                    break;
                case ObjAnimType.Run:
                    name = art_config.run_name;
                    break;
                case ObjAnimType.Wound:
                    name = art_config.wound_name;
                    break;
                case ObjAnimType.Die:
                    name = art_config.die_name;
                    break;
                case ObjAnimType.Attack:
                    name = art_config.attack_name;
                    break;
                case ObjAnimType.Combatidle:
                    name = art_config.combatidle_name;
                    break;
                case ObjAnimType.XunFengZhan:
                    name = StringDefine.ObjAnimUtils_GetRoleAnimFileName_5;
                    break;
            }
            // A config field that is null or empty, or a type without a case, falls back to the
            // lowercased enum name.
            if (string.IsNullOrEmpty(name))
                name = anim_type.ToString().ToLower();

            result = string.Format(StringDefine.ObjAnimUtils_GetAnimName_1, resource.AnimatBundle.GetSkeletonName(art_config.res_name), name);
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSkeletonName(int res_id)
        {
            var art_config = DBUtils.GetArtConfig(res_id);
            string result = null;

            result = resource.AnimatBundle.GetSkeletonName(art_config.res_name);
            
            return result;
        }

        /// <summary>
        /// Returns the art config's raw wound name field for the hit direction, with no skeleton
        /// formatting or file check. Wound types without a case, or a missing config, return null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetWoundAnimFileName(int res_id, BuildDefine.WoundType type)
        {
            var art_config = DBUtils.GetArtConfig(res_id);
            string temp = null;

            if (art_config == null)
                return null;

            switch (type)
            {
                case BuildDefine.WoundType.FORWARD:
                    temp = art_config.wound_right_name;
                    break;
                case BuildDefine.WoundType.LDOWN:
                    temp = art_config.wound_down_name;
                    break;
                case BuildDefine.WoundType.BACK:
                    temp = art_config.wound_back_name;
                    break;
                case BuildDefine.WoundType.RUP:
                    temp = art_config.wound_up_name;
                    break;
                case BuildDefine.WoundType.LBACK:
                    temp = art_config.wound_left_name;
                    break;
                case BuildDefine.WoundType.RSKY:
                    temp = art_config.wound_insky_right_name;
                    break;
                case BuildDefine.WoundType.LSKY:
                    temp = art_config.wound_insky_left_name;
                    break;
                case BuildDefine.WoundType.FALL:
                    temp = art_config.wound_insky_name;
                    break;
                case BuildDefine.WoundType.JIFEI:
                    temp = art_config.wound_jifei_name;
                    break;
                case BuildDefine.WoundType.JIDAO:
                    temp = art_config.wound_jidao_name;
                    break;
            }
            return temp;
        }
        
        /// <summary>
        /// go must be a GameObject. An existing MeleeWeaponTrail is reused, and one is added only
        /// when both weapon child transforms are found. Without both children the method returns
        /// without playing anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlayWeaponTrail(object go, float duration)
        {
            var weapons_trail = ((GameObject)go).GetComponent<MeleeWeaponTrail>();
            if (weapons_trail == null)
            {
                var weapon_left = ((GameObject)go).transform.Find(StringDefine.ObjAnimUtils_GetRoleAnimFileName_14);
                var weapon_right = ((GameObject)go).transform.Find(StringDefine.ObjAnimUtils_GetRoleAnimFileName_15);
                if (weapon_left && weapon_right)
                {
                    weapons_trail = ((GameObject)go).AddComponent<MeleeWeaponTrail>();
                    // The material is loaded once and reused by all later trails, because the
                    // static field stays set.
                    if (_weapon_tail_mat == null)
                        _weapon_tail_mat = Resources.Load(StringDefine.ObjAnimUtils_GetRoleAnimFileName_16, typeof(Material)) as Material;
                    weapons_trail.Init(weapon_left, weapon_right, _weapon_tail_mat);
                }
                else
                {
                    return;
                }
            }

            weapons_trail.Play(duration);
        }

        /// <summary>
        /// Returns true whenever there is nothing to wait for: all animations load synchronously,
        /// no NPC file name resolves, or no bundle with that name exists yet. Otherwise it reports
        /// the bundle's IsDone state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsAnimLoaded(int res_id, ObjAnimType type)
        {
            string bundle_name = null;
            resource.AnimClipBundle animat_bundle = null;
            bool result;

            if (resource.FileManager.IsLoadAllAnimSync)
            {
                result = true;
            }
            else
            {
                // Always resolves through the NPC rules with no fix_name and horse 0, even for
                // role resource ids. A missing file is logged and cached there.
                bundle_name = ObjAnimUtils.GetNpcAnimFileName(res_id, type, null);

                if (bundle_name == null)
                {
                    result = true;
                }
                else
                {
                    animat_bundle = resource.BundleManager.GetBundle<resource.AnimClipBundle>(bundle_name, false);

                    if (animat_bundle == null)
                        result = true;
                    else
                        result = animat_bundle.IsDone;
                }
            }

            return result;
        }

        /// <summary>
        /// adata must be a RoleAppearData. The role resource id comes from avatar, gender and
        /// profession. After the error log, the file name is still passed to GetAnimTimeInfo even
        /// when null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AnimTimeInfo GetRoleCustomAnimInfo(object adata, object post_fix)
        {
            var appear_data = (RoleAppearData)adata;
            int res_id = ObjUtils.GetRoleResId(appear_data.avatar_id, appear_data.gender, appear_data.prof, 0, false, 0);
            string file_name = GetRoleCustomAnimFileName(res_id, post_fix);
            if (file_name == null)
                Log.LogError(StringDefine.ObjAnimUtils_GetRoleCustomAnimInfo_1, post_fix, appear_data.avatar_id, appear_data.gender, appear_data.prof, res_id);

            return AnimClipConfig.GetAnimTimeInfo(file_name);
        }

        /// <summary>
        /// Convenience overload with no fix_name and no horse.
        /// </summary>
        public static string GetNpcAnimFileName(int res_id, obj.ObjAnimType anim_type)
        {
            return GetNpcAnimFileName(res_id, anim_type, null, 0);
        }

        /// <summary>
        /// NPC path lookup without the role fallback chain: it searches for one skeleton/name file
        /// and caches the result under a key made of res_id, type and horse id. A res_id of 0 or a
        /// missing art config is logged and returns null without touching the cache.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetNpcAnimFileName(int res_id, obj.ObjAnimType anim_type, object fix_name, int horse_id = 0)
        {
            if (res_id == 0)
            {
                Log.LogError(StringDefine.ObjAnimUtils_GetNpcAnimFileName_4);
                return null;
            }

            var art_config = DBUtils.GetArtConfig(res_id);
            if (art_config == null)
            {
                Log.LogError(StringDefine.ObjAnimUtils_GetNpcAnimFileName_3, res_id);
                return null;
            }

            string key = string.Format(StringDefine.ObjAnimUtils_GetNpcAnimFileName_1, res_id, anim_type, horse_id);
            string temp = _anim_name_cache[key];
            // A non-null fix_name returns the formatted skeleton and fix_name at once, skipping
            // the file check and leaving the cache unchanged.
            if (fix_name != null)
                return string.Format(StringDefine.ObjAnimUtils_GetRoleAnimFileName_1, resource.AnimatBundle.GetSkeletonName(art_config.res_name), fix_name);
            if (temp != null || _anim_name_cache.ContainsKey(key))
                return temp;

            string name = resource.AnimatBundle.GetSkeletonName(art_config.res_name);
            string anim_name = null;

            // Only these types take their names from art config fields or a fixed string. Any
            // other type, or an empty field, uses the lowercased enum name below.
            switch (anim_type)
            {
                case ObjAnimType.Idle:
                    anim_name = art_config.idle_name;
                    break;
                case ObjAnimType.Run:
                    anim_name = art_config.run_name;
                    break;
                case ObjAnimType.JiDao:
                    anim_name = art_config.wound_jidao_name;
                    break;
                case ObjAnimType.Combatidle:
                    anim_name = art_config.combatidle_name;
                    break;
                case ObjAnimType.Attack:
                    anim_name = art_config.attack_name;
                    break;
                case ObjAnimType.XunFengZhan:
                    anim_name = StringDefine.ObjAnimUtils_GetRoleAnimFileName_5;
                    break;
                case ObjAnimType.Die:
                    anim_name = art_config.die_name;
                    break;
            }

            if (string.IsNullOrEmpty(anim_name))
                anim_name = anim_type.ToString().ToLower();

            // Horse handling mirrors the role version but never reads HorseAnimConfigMap. Idle,
            // Attack and Walk always get the fixed idle name and Run the fixed run name, while
            // Combatidle is cached as a miss.
            if (horse_id != 0)
            {
                if (anim_type == ObjAnimType.Combatidle)
                {
                    _anim_name_cache.Add(key, null);
                    return null;
                }

                if (anim_type == ObjAnimType.Idle || anim_type == ObjAnimType.Attack || anim_type == ObjAnimType.Walk)
                    anim_name = StringDefine.ObjAnimUtils_GetRoleAnimFileName_3;
                else if (anim_type == ObjAnimType.Run)
                    anim_name = StringDefine.ObjAnimUtils_GetRoleAnimFileName_4;
            }

            var res_config = resource.FileManager.FindFileInfo(string.Format(StringDefine.ObjAnimUtils_GetRoleAnimFileName_1, name, anim_name));
            if (res_config != null)
                temp = res_config.rel_pathname;

            // A missing file is not logged for Combatidle, Revive, qishen_1 or qishen_2, but it is
            // still cached as null below.
            if (temp == null && anim_type != ObjAnimType.Combatidle && anim_type != ObjAnimType.Revive
                && anim_type != ObjAnimType.qishen_1 && anim_type != ObjAnimType.qishen_2)
            {
                Log.LogError(StringDefine.ObjAnimUtils_GetNpcAnimFileName_2, res_id, art_config.res_name, anim_type, fix_name, horse_id);
            }

            // Reached only after the cache check found no entry for the key, so Add cannot hit a
            // duplicate.
            _anim_name_cache.Add(key, temp);
            return temp;
        }
    }
}
