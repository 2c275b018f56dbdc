/*
 * Holds a request whose mixtrue_num, jewel_eid and upgraded_lev are exposed as plain values. Its
 * order_by, embed_pos and item_type are exposed as nullable bytes that callers may leave unset.
 * GetPBMsgInfo builds the static descriptor once, registering six fields in tag order, and returns
 * the cached object on later calls.
 */
namespace PackChItemBar
{
    using PBBase;

    public class C2M_CHITEM_BAR_JEWEL_MIXTURE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private byte? _embed_pos;
        private byte? _item_type;
        private int? _jewel_eid;
        /// <summary>
        /// The field name string passed to the descriptor at tag 1 has the same spelling as this
        /// field and its property.
        /// </summary>
        private ushort? _mixtrue_num;
        private byte? _order_by;
        private byte? _upgraded_lev;

        public C2M_CHITEM_BAR_JEWEL_MIXTURE()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChItemBar";
                gs_PBMsgInfo.strMsgName = "C2M_CHITEM_BAR_JEWEL_MIXTURE";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_BAR_JEWEL_MIXTURE);
                // Unlike the other jewel requests, the trailing fields come first here:
                // mixtrue_num is tag 1. The ushort type goes with 15, where byte fields pass 14
                // and int fields pass 12.
                CPBFieldInfo info = new CPBFieldInfo(1, "mixtrue_num", false, false, null, typeof(ushort), 15, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "jewel_eid", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(3, "upgraded_lev", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // Tags 4 to 6 pass true as the fourth argument, unlike tags 1 to 3. They are the
                // same three fields whose properties are typed byte? rather than byte.
                info = new CPBFieldInfo(4, "order_by", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(5, "embed_pos", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(6, "item_type", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Returns the stored nullable directly, so reading an unset value gives null instead of
        /// throwing. Assigning null clears it.
        /// </summary>
        public byte? embed_pos
        {
            get
            {
                return this._embed_pos;
            }
            set
            {
                this._embed_pos = value;
            }
        }

        public byte? item_type
        {
            get
            {
                return this._item_type;
            }
            set
            {
                this._item_type = value;
            }
        }

        /// <summary>
        /// Like mixtrue_num and upgraded_lev, this property throws InvalidOperationException from
        /// Nullable.Value if it is read before it is set.
        /// </summary>
        public int jewel_eid
        {
            get
            {
                return this._jewel_eid.Value;
            }
            set
            {
                this._jewel_eid = new int?(value);
            }
        }

        public ushort mixtrue_num
        {
            get
            {
                return this._mixtrue_num.Value;
            }
            set
            {
                this._mixtrue_num = new ushort?(value);
            }
        }

        public byte? order_by
        {
            get
            {
                return this._order_by;
            }
            set
            {
                this._order_by = value;
            }
        }

        public byte upgraded_lev
        {
            get
            {
                return this._upgraded_lev.Value;
            }
            set
            {
                this._upgraded_lev = new byte?(value);
            }
        }
    }
}
