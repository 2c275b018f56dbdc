/*
 * Holds a request carrying three byte values, item_type, order_by and embed_pos, and describes
 * them to the PBBase message layer. GetPBMsgInfo builds one shared descriptor holding the package
 * and message names, the class type and one entry per field. Each property stores into a nullable
 * backing field, so a value that was never set stays distinct from zero.
 */
namespace PackChItemBar
{
    using PBBase;

    public class C2M_CHITEM_BAR_JEWEL_CLEAR : IPBData
    {
        /// <summary>
        /// Shared by all instances; it stays null until the first GetPBMsgInfo call fills it, and
        /// later calls return the same object.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        private byte? _embed_pos;
        private byte? _item_type;
        private byte? _order_by;

        public C2M_CHITEM_BAR_JEWEL_CLEAR()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChItemBar";
                gs_PBMsgInfo.strMsgName = "C2M_CHITEM_BAR_JEWEL_CLEAR";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_BAR_JEWEL_CLEAR);
                // The tags set the order item_type, order_by, embed_pos, which differs from the
                // declaration order of the backing fields.
                CPBFieldInfo info = new CPBFieldInfo(1, "item_type", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "order_by", false, false, null, typeof(byte), 14, false, false);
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
                // Throws InvalidOperationException if embed_pos was never assigned, since the
                // constructor leaves every backing field null.
                return this._embed_pos.Value;
            }
            set
            {
                this._embed_pos = new byte?(value);
            }
        }

        public byte item_type
        {
            get
            {
                return this._item_type.Value;
            }
            set
            {
                this._item_type = new byte?(value);
            }
        }

        public byte order_by
        {
            get
            {
                return this._order_by.Value;
            }
            set
            {
                this._order_by = new byte?(value);
            }
        }
    }
}
