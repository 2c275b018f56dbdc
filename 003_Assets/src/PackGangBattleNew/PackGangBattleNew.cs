/*
 * Defines the new gang battle message types; each class builds, on the first call to its static
 * GetPBMsgInfo, a CPBMessageInfo descriptor listing field numbers, names, CLR types and flags,
 * caches it in a private static field and returns that same instance afterwards. A descriptor can
 * embed another message's descriptor, as the toplist field does with toplist_gang, so the nested
 * one is fetched or built while the outer one is still being filled. Scalar values sit in nullable
 * backing fields whose getters read .Value, so each scalar must be set before it is read, while
 * the list field holds a plain reference that may stay null.
 */
using System.Collections.Generic;
namespace PackGangBattleNew
{
    public class B2C_NEW_GANG_BATTLE_TOPLIST_PK : PBBase.IPBData
    {
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built only while the cache is null; every later call goes straight
            // to the return, so changes to field registration belong inside this branch.
            if (gs_PBMsgInfo == (PBBase.CPBMessageInfo)null)
            {
                // The cache is assigned before any field is added, so the new instance is filled
                // in place rather than swapped in once complete.
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "B2C_NEW_GANG_BATTLE_TOPLIST_PK";
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
                PBBase.CPBFieldInfo cPBFieldInfo;
                // Field 1 is the only repeated field of this message: both flags are true and it
                // carries the toplist_gang descriptor, which that call builds or takes from its
                // own cache; code 21 appears with every List field in these descriptors.
                cPBFieldInfo = new PBBase.CPBFieldInfo(1, "toplist", true, true, toplist_gang.GetPBMsgInfo(), typeof(List<toplist_gang>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // Scalar fields pass a null nested descriptor, and across these descriptors each
                // code goes with one CLR type, 16 with uint and 12 with int, so a field's code is
                // kept in step with its type.
                cPBFieldInfo = new PBBase.CPBFieldInfo(2, "update_time", false, false, (PBBase.CPBMessageInfo)null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new PBBase.CPBFieldInfo(3, "score", false, false, (PBBase.CPBMessageInfo)null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new PBBase.CPBFieldInfo(4, "local_rank", false, false, (PBBase.CPBMessageInfo)null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new PBBase.CPBFieldInfo(5, "pk_rank", false, false, (PBBase.CPBMessageInfo)null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new PBBase.CPBFieldInfo(6, "saiji_year", false, false, (PBBase.CPBMessageInfo)null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new PBBase.CPBFieldInfo(7, "saiji_num", false, false, (PBBase.CPBMessageInfo)null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // The creation type is set and AddFldInfoFinished is called only after all
                // AddFldInfo calls, so any new field has to be registered above this point.
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_NEW_GANG_BATTLE_TOPLIST_PK);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Shared by all instances and starting null, which is what makes GetPBMsgInfo build the
        /// descriptor on its first call.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = (PBBase.CPBMessageInfo)null;

        /// <summary>
        /// The list starts null and the setter stores the caller's reference as given, so code
        /// reading toplist has to allow for null.
        /// </summary>
        private List<toplist_gang> _toplist = null;
        //Desc:排行榜
        public List<toplist_gang> toplist
        {
            get
            {
                return _toplist;
            }
            set
            {
                _toplist = value;
            }
        }

        /// <summary>
        /// Null means unset; the getter reads .Value, so reading update_time on a fresh instance
        /// throws InvalidOperationException instead of returning 0.
        /// </summary>
        private uint? _update_time = null;
        //Desc:最后更新时间
        public uint update_time
        {
            get
            {
                return _update_time.Value;
            }
            set
            {
                _update_time = new uint? (value);
            }
        }

        /// <summary>
        /// score, local_rank, pk_rank, saiji_year and saiji_num follow the same pattern: each stays
        /// null until its setter runs, and an earlier read throws.
        /// </summary>
        private int? _score = null;
        //Desc:帮派积分
        public int score
        {
            get
            {
                return _score.Value;
            }
            set
            {
                _score = new int? (value);
            }
        }

        private int? _local_rank = null;
        //Desc:区域排名
        public int local_rank
        {
            get
            {
                return _local_rank.Value;
            }
            set
            {
                _local_rank = new int? (value);
            }
        }

        private int? _pk_rank = null;
        //Desc:大区排名
        public int pk_rank
        {
            get
            {
                return _pk_rank.Value;
            }
            set
            {
                _pk_rank = new int? (value);
            }
        }

        private int? _saiji_year = null;
        //Desc:赛季年
        public int saiji_year
        {
            get
            {
                return _saiji_year.Value;
            }
            set
            {
                _saiji_year = new int? (value);
            }
        }

        private int? _saiji_num = null;
        //Desc:第几赛季
        public int saiji_num
        {
            get
            {
                return _saiji_num.Value;
            }
            set
            {
                _saiji_num = new int? (value);
            }
        }
    }

    /// <summary>
    /// Registers no fields, so its descriptor holds only the name, package and creation type, and
    /// an instance carries no data; by name it pairs with PKB2C_NEW_GANG_BATTLE_RAND_SCENE, which
    /// carries scene_id.
    /// </summary>
    public class C2PKB_NEW_GANG_BATTLE_RAND_SCENE : PBBase.IPBData
    {
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == (PBBase.CPBMessageInfo)null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2PKB_NEW_GANG_BATTLE_RAND_SCENE";
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_NEW_GANG_BATTLE_RAND_SCENE);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private static PBBase.CPBMessageInfo gs_PBMsgInfo = (PBBase.CPBMessageInfo)null;

    }

    public class PKB2C_NEW_GANG_BATTLE_RAND_SCENE : PBBase.IPBData
    {
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == (PBBase.CPBMessageInfo)null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "PKB2C_NEW_GANG_BATTLE_RAND_SCENE";
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
                PBBase.CPBFieldInfo cPBFieldInfo;
                // scene_id is field 1 and the only field of this message.
                cPBFieldInfo = new PBBase.CPBFieldInfo(1, "scene_id", false, false, (PBBase.CPBMessageInfo)null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_NEW_GANG_BATTLE_RAND_SCENE);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private static PBBase.CPBMessageInfo gs_PBMsgInfo = (PBBase.CPBMessageInfo)null;

        /// <summary>
        /// As with the other scalar properties, reading scene_id before it is assigned throws.
        /// </summary>
        private int? _scene_id = null;
        //Desc:场景id
        public int scene_id
        {
            get
            {
                return _scene_id.Value;
            }
            set
            {
                _scene_id = new int? (value);
            }
        }
    }

}
