/*
 * Describes a response message with three optional fields: a nested HitLog message and two ints.
 * GetPBMsgInfo builds the descriptor on the first call, adding fields 1 to 3 in order. Building
 * field 1 calls HitLog.GetPBMsgInfo, so the nested descriptor is created first. The two int
 * properties throw when read while unset, while gold_egg_log simply returns null.
 */
using System;
using ProtoBuf;

namespace PackPetRefresh
{
/// <summary>
/// \~chinese 服务器返回钻七刷新碎片信息的结果
/// </summary>
    public class M2C_CH_PET_REFRESH_GET_GOLD_INFO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        /// <summary>
        /// \~chinese 构造函数
        /// </summary>
        public M2C_CH_PET_REFRESH_GET_GOLD_INFO()
        {
        }
        /// <summary>
        /// A plain reference with no Nullable wrapper; it reads as null until a HitLog is assigned.
        /// </summary>
        private HitLog _gold_egg_log;
        public HitLog gold_egg_log
        {
            get
            {
                return _gold_egg_log;
            }
            set 
            {
                _gold_egg_log = value;
            }
        }
        /// <summary>
        /// Nullable&lt;int&gt; backing keeps an unset gold_pet_id distinct from 0. The same holds
        /// for gold_egg_baodi_score below.
        /// </summary>
        private System.Nullable<int> _gold_pet_id;
        public int gold_pet_id
        {
            get
            {
                // Throws InvalidOperationException if gold_pet_id was never set; the
                // gold_egg_baodi_score getter behaves the same way.
                return _gold_pet_id.Value;
            }
            set 
            {
                _gold_pet_id = new System.Nullable<int>(value);
            }
        }
        private System.Nullable<int> _gold_egg_baodi_score;
        public int gold_egg_baodi_score
        {
            get
            {
                return _gold_egg_baodi_score.Value;
            }
            set 
            {
                _gold_egg_baodi_score = new System.Nullable<int>(value);
            }
        }

        /// <summary>
        /// 消息信息
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "M2C_CH_PET_REFRESH_GET_GOLD_INFO";
                gs_PBMsgInfo.strPkgName = "com.road.yishi2";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_REFRESH_GET_GOLD_INFO);

                {
                    // Field 1 is typed PBDT_MESSAGE, and its nested descriptor comes from
                    // HitLog.GetPBMsgInfo(), which runs during this first build.
                    PBBase.CPBFieldInfo oFldInfo = new PBBase.CPBFieldInfo(
                        1, "gold_egg_log",
                         /*bIsRepeated*/ false, /*bIsRequired*/ false, HitLog.GetPBMsgInfo(), 
                        typeof(HitLog), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, /*bIsMap*/ false, /*bIsPacked*/ false);
                    gs_PBMsgInfo.AddFldInfo(oFldInfo);
                }
                {
                    // Fields 2 and 3 are both optional single int32 values, with no nested
                    // descriptor.
                    PBBase.CPBFieldInfo oFldInfo = new PBBase.CPBFieldInfo(
                        2, "gold_pet_id",
                         /*bIsRepeated*/ false, /*bIsRequired*/ false, null, 
                        typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, /*bIsMap*/ false, /*bIsPacked*/ false);
                    gs_PBMsgInfo.AddFldInfo(oFldInfo);
                }
                {
                    PBBase.CPBFieldInfo oFldInfo = new PBBase.CPBFieldInfo(
                        3, "gold_egg_baodi_score",
                         /*bIsRepeated*/ false, /*bIsRequired*/ false, null, 
                        typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, /*bIsMap*/ false, /*bIsPacked*/ false);
                    gs_PBMsgInfo.AddFldInfo(oFldInfo);
                }

                // Runs after all three fields have been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
