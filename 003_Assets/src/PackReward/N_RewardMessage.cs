/*
 * Defines three reward messages as data classes, each with a static descriptor built on demand
 * that a PBBase serializer can read to map field tags, names and types onto the class. Each
 * GetPBMsgInfo creates its descriptor on the first call, registers every field in tag order, calls
 * AddFldInfoFinished and then returns the same cached object on later calls. Values are kept in
 * nullable backing fields, so an unset field can be told apart from zero. The sort_id and id
 * properties hide this and throw when read unset, while is_giveup and next_reward expose absence
 * directly. Building the M2C_REWARD_FETCH_OK descriptor also builds the Reward descriptor, because
 * it nests it.
 */
namespace PackReward
{
    public class C2M_REWARD_FETCH : PBBase.IPBData
    {
        /// <summary>
        /// Shared by all instances and null until the first GetPBMsgInfo call builds it.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private uint? _sort_id;
        private uint? _id;
        private bool? _is_giveup;

        public C2M_REWARD_FETCH()
        {
        }

        /// <summary>
        /// Returns the cached descriptor. On the first call it fills in the package name, the
        /// message name and the type to instantiate, then adds one field entry per property.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (C2M_REWARD_FETCH.gs_PBMsgInfo == null)
            {
                C2M_REWARD_FETCH.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2M_REWARD_FETCH.gs_PBMsgInfo.strPkgName = "PackReward";
                C2M_REWARD_FETCH.gs_PBMsgInfo.strMsgName = "C2M_REWARD_FETCH";
                C2M_REWARD_FETCH.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_REWARD_FETCH);
                // Tag 1 maps to sort_id, and the name string matches the property declared below.
                PBBase.CPBFieldInfo fld = new PBBase.CPBFieldInfo(1, "sort_id", false, false, null, typeof(uint), 16, false, false);
                C2M_REWARD_FETCH.gs_PBMsgInfo.AddFldInfo(fld);
                fld = new PBBase.CPBFieldInfo(2, "id", false, false, null, typeof(uint), 16, false, false);
                C2M_REWARD_FETCH.gs_PBMsgInfo.AddFldInfo(fld);
                // is_giveup is the only field here with true as its fourth argument, and it is
                // also the only property typed bool?, so callers can leave it unset.
                fld = new PBBase.CPBFieldInfo(3, "is_giveup", false, true, null, typeof(bool), 17, false, false);
                C2M_REWARD_FETCH.gs_PBMsgInfo.AddFldInfo(fld);
                // Called once after the last field is added, which closes registration before the
                // descriptor is first returned.
                C2M_REWARD_FETCH.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2M_REWARD_FETCH.gs_PBMsgInfo;
        }

        public uint sort_id
        {
            get
            {
                // Reading before any assignment throws InvalidOperationException because the
                // backing field has no value, while an assigned 0 still counts as set.
                return this._sort_id.Value;
            }
            set
            {
                this._sort_id = new uint?(value);
            }
        }

        public uint id
        {
            get
            {
                return this._id.Value;
            }
            set
            {
                this._id = new uint?(value);
            }
        }

        /// <summary>
        /// Passes null through unchanged, so an absent flag stays distinct from false.
        /// </summary>
        public bool? is_giveup
        {
            get
            {
                return this._is_giveup;
            }
            set
            {
                this._is_giveup = value;
            }
        }
    }

    public class M2C_REWARD_FETCH_OK : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private uint? _sort_id;
        private uint? _id;
        private Reward _next_reward;
        private bool? _is_giveup;

        public M2C_REWARD_FETCH_OK()
        {
        }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (M2C_REWARD_FETCH_OK.gs_PBMsgInfo == null)
            {
                M2C_REWARD_FETCH_OK.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                M2C_REWARD_FETCH_OK.gs_PBMsgInfo.strPkgName = "PackReward";
                M2C_REWARD_FETCH_OK.gs_PBMsgInfo.strMsgName = "M2C_REWARD_FETCH_OK";
                M2C_REWARD_FETCH_OK.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_REWARD_FETCH_OK);
                PBBase.CPBFieldInfo fld = new PBBase.CPBFieldInfo(1, "sort_id", false, false, null, typeof(uint), 16, false, false);
                M2C_REWARD_FETCH_OK.gs_PBMsgInfo.AddFldInfo(fld);
                fld = new PBBase.CPBFieldInfo(2, "id", false, false, null, typeof(uint), 16, false, false);
                M2C_REWARD_FETCH_OK.gs_PBMsgInfo.AddFldInfo(fld);
                // Fetches Reward's own descriptor, building it first if needed, so the nested
                // message can be described. next_reward itself may stay null.
                fld = new PBBase.CPBFieldInfo(3, "next_reward", false, true, Reward.GetPBMsgInfo(), typeof(Reward), 21, false, false);
                M2C_REWARD_FETCH_OK.gs_PBMsgInfo.AddFldInfo(fld);
                // The same is_giveup value has tag 4 here but tag 3 in the request, because
                // next_reward takes tag 3 in this reply.
                fld = new PBBase.CPBFieldInfo(4, "is_giveup", false, true, null, typeof(bool), 17, false, false);
                M2C_REWARD_FETCH_OK.gs_PBMsgInfo.AddFldInfo(fld);
                M2C_REWARD_FETCH_OK.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return M2C_REWARD_FETCH_OK.gs_PBMsgInfo;
        }

        public uint sort_id
        {
            get
            {
                return this._sort_id.Value;
            }
            set
            {
                this._sort_id = new uint?(value);
            }
        }

        public uint id
        {
            get
            {
                return this._id.Value;
            }
            set
            {
                this._id = new uint?(value);
            }
        }

        public Reward next_reward
        {
            get
            {
                // Returns null when no next reward was assigned, and callers must check for it
                // before use.
                return this._next_reward;
            }
            set
            {
                this._next_reward = value;
            }
        }

        public bool? is_giveup
        {
            get
            {
                return this._is_giveup;
            }
            set
            {
                this._is_giveup = value;
            }
        }
    }

    public class B2C_REWARD_NEW_NOTICE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private uint? _sort_id;

        public B2C_REWARD_NEW_NOTICE()
        {
        }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (B2C_REWARD_NEW_NOTICE.gs_PBMsgInfo == null)
            {
                B2C_REWARD_NEW_NOTICE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                B2C_REWARD_NEW_NOTICE.gs_PBMsgInfo.strPkgName = "PackReward";
                B2C_REWARD_NEW_NOTICE.gs_PBMsgInfo.strMsgName = "B2C_REWARD_NEW_NOTICE";
                B2C_REWARD_NEW_NOTICE.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_REWARD_NEW_NOTICE);
                // Only sort_id is carried, under tag 1, the same tag it has in both fetch
                // messages.
                PBBase.CPBFieldInfo fld = new PBBase.CPBFieldInfo(1, "sort_id", false, false, null, typeof(uint), 16, false, false);
                B2C_REWARD_NEW_NOTICE.gs_PBMsgInfo.AddFldInfo(fld);
                B2C_REWARD_NEW_NOTICE.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return B2C_REWARD_NEW_NOTICE.gs_PBMsgInfo;
        }

        public uint sort_id
        {
            get
            {
                // Throws InvalidOperationException if sort_id was never set.
                return this._sort_id.Value;
            }
            set
            {
                this._sort_id = new uint?(value);
            }
        }
    }
}
