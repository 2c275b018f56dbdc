/*
 * Defines the C2M_CHITEM_BAR_STRONG_DRAGON message, which carries item_type and order_by bytes
 * plus a list of Int32 ids. GetPBMsgInfo builds the shared static schema on its first call,
 * registering fields 1 to 3, and returns the cached object after that. The byte getters throw
 * until assigned. The list property simply hands back whatever reference it holds.
 */
using System.Collections.Generic;

namespace PackChItemBar
{
//*
//* 物品栏 强化 龙装
//*
    public class C2M_CHITEM_BAR_STRONG_DRAGON: PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
                      private byte? _item_type;
              private byte? _order_by;
              /// <summary>
              /// The list starts null, not empty. The constructor creates no list, so a caller must
              /// assign one before adding ids to it.
              /// </summary>
              private List<int> _ch_equip_ids;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_CHITEM_BAR_STRONG_DRAGON()
        {
                                }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo fi; 
            PBBase.CPBMessageInfo rt;
            // The block runs only while the cache is empty. Later calls return the existing
            // schema.
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = PBConsts.PKG_NAME;
                gs_PBMsgInfo.strMsgName = PBConsts.MSG_NAME_C2M_CHITEM_BAR_STRONG_DRAGON;
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_BAR_STRONG_DRAGON);
                                fi = new PBBase.CPBFieldInfo(1, PBConsts.FIELD_NAME_item_type, false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);
            fi = new PBBase.CPBFieldInfo(2, PBConsts.FIELD_NAME_order_by, false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);
            // Only this entry sets the third argument to true. It gives the container type
            // List<int> together with the element data type PBDT_INT32, instead of a scalar type.
            fi = new PBBase.CPBFieldInfo(3, PBConsts.FIELD_NAME_ch_equip_ids, true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
            rt = gs_PBMsgInfo;
            return rt;
        }
                public byte item_type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _item_type.Value;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._item_type = value; }
        }
        public byte order_by
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _order_by.Value;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._order_by = value; }
        }
        /// <summary>
        /// The getter and setter pass the list reference itself, so later edits to a list taken
        /// from the getter change this message's ids.
        /// </summary>
        public List<int> ch_equip_ids
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _ch_equip_ids;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._ch_equip_ids = value; }
        }
        }
}
