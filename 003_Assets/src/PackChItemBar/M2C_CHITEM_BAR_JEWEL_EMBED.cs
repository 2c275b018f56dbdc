/*
 * Holds a reply to the jewel-embed request with the same two byte fields and layout as
 * M2C_CHITEM_BAR_JEWEL_CLEAR. Only the message name and the type registered in its descriptor
 * differ. The descriptor is built on the first GetPBMsgInfo call and reused afterwards.
 */
namespace PackChItemBar
{
    using PBBase;

    public class M2C_CHITEM_BAR_JEWEL_EMBED : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private byte? _embed_pos;
        private byte? _order_by;

        public M2C_CHITEM_BAR_JEWEL_EMBED()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChItemBar";
                gs_PBMsgInfo.strMsgName = "M2C_CHITEM_BAR_JEWEL_EMBED";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHITEM_BAR_JEWEL_EMBED);
                // The request's equip_id and item_type have no entry here; only tags 2 and 3 are
                // registered.
                CPBFieldInfo info = new CPBFieldInfo(2, "order_by", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(3, "embed_pos", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public byte embed_pos
        {
            get
            {
                return this._embed_pos.Value;
            }
            set
            {
                this._embed_pos = new byte?(value);
            }
        }

        public byte order_by
        {
            get
            {
                // Reading order_by before it is assigned throws InvalidOperationException, since
                // the backing field starts null.
                return this._order_by.Value;
            }
            set
            {
                this._order_by = new byte?(value);
            }
        }
    }
}
