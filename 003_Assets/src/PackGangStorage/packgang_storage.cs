/*
 * Declares the PackGangStorage messages. GangStorageInfo holds six uint values and two strings,
 * equip_json and nick, and SaleInfo holds two uint values, ch_equip_id and equip_id. Each class
 * lazily builds one static descriptor that lists its fields by number, name and type, in the same
 * way as the gang log messages. Reading a uint property before it is assigned throws, while the
 * string properties return null.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace PackGangStorage
{

    public class GangStorageInfo : global::PBBase.IPBData
    {
        /// <summary>
        /// Cached descriptor for GangStorageInfo, shared across all instances and filled on the
        /// first GetPBMsgInfo call.
        /// </summary>
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Registers fields one to eight in order and then calls AddFldInfoFinished. Every later
        /// call returns the cached object without rebuilding it.
        /// </summary>
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGangStorage";
                gs_PBMsgInfo.strMsgName = "GangStorageInfo";
                gs_PBMsgInfo.tpCreateMsg = typeof(GangStorageInfo);
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(1, "id", false, false, null, typeof(uint), 16, false, false));
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(2, "cid", false, false, null, typeof(uint), 16, false, false));
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(3, "equip_id", false, false, null, typeof(uint), 16, false, false));
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(4, "exp", false, false, null, typeof(uint), 16, false, false));
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(5, "equip_json", false, true, null, typeof(string), 20, false, false));
                // nick is registered with false as its fourth argument, while equip_json passes
                // true. The two strings are therefore described differently to the message layer
                // even though both properties are plain strings.
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(6, "nick", false, false, null, typeof(string), 20, false, false));
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(7, "quality", false, false, null, typeof(uint), 16, false, false));
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(8, "rank_weight", false, false, null, typeof(uint), 16, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// The nullable backing field records whether id was ever set. Reading id before assigning
        /// it throws InvalidOperationException.
        /// </summary>
        private uint? _id;
        public uint id
        {
            get => _id.Value;
            set => _id = value;
        }

        private uint? _cid;
        public uint cid
        {
            get => _cid.Value;
            set => _cid = value;
        }

        private uint? _equip_id;
        public uint equip_id
        {
            get => _equip_id.Value;
            set => _equip_id = value;
        }

        private uint? _exp;
        public uint exp
        {
            get => _exp.Value;
            set => _exp = value;
        }

        /// <summary>
        /// Reference-typed, so an unassigned equip_json reads as null instead of throwing.
        /// </summary>
        private string _equip_json;
        public string equip_json
        {
            get => _equip_json;
            set => _equip_json = value;
        }

        private string _nick;
        public string nick
        {
            get => _nick;
            set => _nick = value;
        }

        private uint? _quality;
        public uint quality
        {
            get => _quality.Value;
            set => _quality = value;
        }

        private uint? _rank_weight;
        public uint rank_weight
        {
            get => _rank_weight.Value;
            set => _rank_weight = value;
        }
    }

    public class SaleInfo : global::PBBase.IPBData
    {
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Builds a two-field descriptor on the first call, with ch_equip_id as field one and
        /// equip_id as field two.
        /// </summary>
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGangStorage";
                gs_PBMsgInfo.strMsgName = "SaleInfo";
                gs_PBMsgInfo.tpCreateMsg = typeof(SaleInfo);
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(1, "ch_equip_id", false, false, null, typeof(uint), 16, false, false));
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(2, "equip_id", false, false, null, typeof(uint), 16, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// The getter throws if ch_equip_id was never assigned, and equip_id below behaves the same
        /// way.
        /// </summary>
        private uint? _ch_equip_id;
        public uint ch_equip_id
        {
            get => _ch_equip_id.Value;
            set => _ch_equip_id = value;
        }

        private uint? _equip_id;
        public uint equip_id
        {
            get => _equip_id.Value;
            set => _equip_id = value;
        }
    }

}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
