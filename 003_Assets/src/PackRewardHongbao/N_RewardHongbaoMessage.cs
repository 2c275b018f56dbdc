/*
 * Describes two messages for the PackRewardHongbao package, each with a static descriptor built
 * once on demand and properties over nullable backing fields. M2C_REWARD_HONGBAO_INFO carries four
 * int fields and one long field at tags 1 through 5. C2M_REWARD_HONGBAO_FETCH carries jie_id alone
 * at tag 1. Every property reads through .Value, so reading a field that was never set throws
 * instead of returning zero.
 */
namespace PackRewardHongbao
{
    public class M2C_REWARD_HONGBAO_INFO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private int? _jie_id;
        private int? _total_num;
        private int? _equip_id;
        private int? _total_equip_num;
        /// <summary>
        /// The only 64-bit field in this file. Its descriptor registers it with typeof(long) rather
        /// than int.
        /// </summary>
        private long? _rob_stime;

        public M2C_REWARD_HONGBAO_INFO()
        {
        }

        /// <summary>
        /// Builds the descriptor on the first call: it sets the package and message names, records
        /// the type to instantiate, adds the five fields in tag order and then finishes
        /// registration. Later calls return the cached object.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (M2C_REWARD_HONGBAO_INFO.gs_PBMsgInfo == null)
            {
                M2C_REWARD_HONGBAO_INFO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                M2C_REWARD_HONGBAO_INFO.gs_PBMsgInfo.strPkgName = "PackRewardHongbao";
                M2C_REWARD_HONGBAO_INFO.gs_PBMsgInfo.strMsgName = "M2C_REWARD_HONGBAO_INFO";
                M2C_REWARD_HONGBAO_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_REWARD_HONGBAO_INFO);
                // Each entry pairs a tag with the property name and its CLR type. jie_id is tag 1
                // in both messages of this file.
                PBBase.CPBFieldInfo fld = new PBBase.CPBFieldInfo(1, "jie_id", false, false, null, typeof(int), 12, false, false);
                M2C_REWARD_HONGBAO_INFO.gs_PBMsgInfo.AddFldInfo(fld);
                fld = new PBBase.CPBFieldInfo(2, "total_num", false, false, null, typeof(int), 12, false, false);
                M2C_REWARD_HONGBAO_INFO.gs_PBMsgInfo.AddFldInfo(fld);
                fld = new PBBase.CPBFieldInfo(3, "equip_id", false, false, null, typeof(int), 12, false, false);
                M2C_REWARD_HONGBAO_INFO.gs_PBMsgInfo.AddFldInfo(fld);
                fld = new PBBase.CPBFieldInfo(4, "total_equip_num", false, false, null, typeof(int), 12, false, false);
                M2C_REWARD_HONGBAO_INFO.gs_PBMsgInfo.AddFldInfo(fld);
                // rob_stime is tag 5 and is registered with typeof(long), matching its long?
                // backing field.
                fld = new PBBase.CPBFieldInfo(5, "rob_stime", false, false, null, typeof(long), 13, false, false);
                M2C_REWARD_HONGBAO_INFO.gs_PBMsgInfo.AddFldInfo(fld);
                M2C_REWARD_HONGBAO_INFO.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return M2C_REWARD_HONGBAO_INFO.gs_PBMsgInfo;
        }

        public int jie_id
        {
            get
            {
                // Throws InvalidOperationException if jie_id was never set, for example on a
                // message that arrived without it.
                return this._jie_id.Value;
            }
            set
            {
                this._jie_id = new int?(value);
            }
        }

        public int total_num
        {
            get
            {
                return this._total_num.Value;
            }
            set
            {
                this._total_num = new int?(value);
            }
        }

        public int equip_id
        {
            get
            {
                return this._equip_id.Value;
            }
            set
            {
                this._equip_id = new int?(value);
            }
        }

        public int total_equip_num
        {
            get
            {
                return this._total_equip_num.Value;
            }
            set
            {
                this._total_equip_num = new int?(value);
            }
        }

        public long rob_stime
        {
            get
            {
                return this._rob_stime.Value;
            }
            set
            {
                // Wraps the assigned value, so even 0 marks the field as present.
                this._rob_stime = new long?(value);
            }
        }
    }

    public class C2M_REWARD_HONGBAO_FETCH : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private int? _jie_id;

        public C2M_REWARD_HONGBAO_FETCH()
        {
        }

        /// <summary>
        /// Builds the descriptor the same way as above but with a single field, and every instance
        /// shares it.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (C2M_REWARD_HONGBAO_FETCH.gs_PBMsgInfo == null)
            {
                C2M_REWARD_HONGBAO_FETCH.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2M_REWARD_HONGBAO_FETCH.gs_PBMsgInfo.strPkgName = "PackRewardHongbao";
                C2M_REWARD_HONGBAO_FETCH.gs_PBMsgInfo.strMsgName = "C2M_REWARD_HONGBAO_FETCH";
                C2M_REWARD_HONGBAO_FETCH.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_REWARD_HONGBAO_FETCH);
                PBBase.CPBFieldInfo fld = new PBBase.CPBFieldInfo(1, "jie_id", false, false, null, typeof(int), 12, false, false);
                C2M_REWARD_HONGBAO_FETCH.gs_PBMsgInfo.AddFldInfo(fld);
                C2M_REWARD_HONGBAO_FETCH.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2M_REWARD_HONGBAO_FETCH.gs_PBMsgInfo;
        }

        public int jie_id
        {
            get
            {
                // Like the info message, reading jie_id before it is assigned throws rather than
                // returning 0.
                return this._jie_id.Value;
            }
            set
            {
                this._jie_id = new int?(value);
            }
        }
    }
}
