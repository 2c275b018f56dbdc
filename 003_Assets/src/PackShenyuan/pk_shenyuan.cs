/*
 * Defines a two-level message. PKB2C_SHENYUAN_GET_BOSS_INFO holds a list of one_scene_info, and
 * each one_scene_info holds an int id plus a list of one_boss_info. Each class builds its
 * CPBMessageInfo once, on the first GetPBMsgInfo call, and caches it statically. Asking for the
 * outer descriptor first builds the scene descriptor, which in turn requests the boss descriptor,
 * so the chain is finished innermost first.
 */
using PBBase;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
namespace PackShenyuan
{
    public class one_scene_info : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public one_scene_info()
        {
        }
        /// <summary>
        /// Adds field 1 as a scalar int and field 2 as a nested list, matching the order of the
        /// properties below. one_boss_info.GetPBMsgInfo() is an argument, so that descriptor is
        /// built before this one is finished.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fldInfo_;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShenyuan";
                gs_PBMsgInfo.strMsgName = "one_scene_info";
                gs_PBMsgInfo.tpCreateMsg = typeof(one_scene_info);
                fldInfo_ = new CPBFieldInfo(1, "child_game_type_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo_);
                fldInfo_ = new CPBFieldInfo(2, "bosses", true, true, one_boss_info.GetPBMsgInfo(),
                    typeof(List<one_boss_info>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo_);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        /// <summary>
        /// Throws InvalidOperationException on read until assigned, since _child_game_type_id
        /// starts as null.
        /// </summary>
        public int child_game_type_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _child_game_type_id.Value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _child_game_type_id = value;
            }
        }

        /// <summary>
        /// Reads null until a list is assigned. The setter stores the caller's list reference
        /// itself, so later changes to that list show through bosses.
        /// </summary>
        public List<one_boss_info> bosses
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _bosses;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _bosses = value;
            }
        }
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _child_game_type_id;
        private List<one_boss_info> _bosses;
    }
    public class PKB2C_SHENYUAN_GET_BOSS_INFO : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKB2C_SHENYUAN_GET_BOSS_INFO()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fldInfo_;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShenyuan";
                gs_PBMsgInfo.strMsgName = "PKB2C_SHENYUAN_GET_BOSS_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_SHENYUAN_GET_BOSS_INFO);
                // This is the only field; its element descriptor comes from
                // one_scene_info.GetPBMsgInfo(), so the first call here builds the whole
                // three-level chain.
                fldInfo_ = new CPBFieldInfo(1, "all_scenes", true, true, one_scene_info.GetPBMsgInfo(),
                    typeof(List<one_scene_info>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo_);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        /// <summary>
        /// Null on a new instance, so an unset field and an empty list are different values here.
        /// </summary>
        public List<one_scene_info> all_scenes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _all_scenes;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _all_scenes = value;
            }
        }
        /// <summary>
        /// Shared by all instances and filled on the first GetPBMsgInfo call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<one_scene_info> _all_scenes;
    }
}
