/*
 * Defines ItemStrongBatchRst, a message that holds a byte, baoji_multi, and a nested ChItemStrong
 * message. On its first call, GetPBMsgInfo builds the shared schema and also calls
 * ChItemStrong.GetPBMsgInfo, so the nested field's entry carries the child schema. Later calls
 * return the cached object.
 */
namespace PackChItemBar
{
//*
//* 物品栏 强化批量结果响应
//*
    public class ItemStrongBatchRst: PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
                      /// <summary>
                      /// Both fields start null. _item_strong is a reference and stays null until a
                      /// ChItemStrong is assigned.
                      /// </summary>
                      private byte? _baoji_multi;                      private ChItemStrong _item_strong;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ItemStrongBatchRst()
        {
                                }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo fi; 
            PBBase.CPBMessageInfo rt;
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = PBConsts.PKG_NAME;
                gs_PBMsgInfo.strMsgName = PBConsts.MSG_NAME_ItemStrongBatchRst;
                gs_PBMsgInfo.tpCreateMsg = typeof(ItemStrongBatchRst);
                                fi = new PBBase.CPBFieldInfo(1, PBConsts.FIELD_NAME_baoji_multi, false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);
            // The child schema is fetched at this point, so the first call here also triggers
            // ChItemStrong's own GetPBMsgInfo. PBDT_MESSAGE, paired with the ChItemStrong type,
            // marks this field as a sub-message rather than a scalar.
            fi = new PBBase.CPBFieldInfo(2, PBConsts.FIELD_NAME_item_strong, false, false, ChItemStrong.GetPBMsgInfo(), typeof(ChItemStrong), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
            rt = gs_PBMsgInfo;
            return rt;
        }
                /// <summary>
                /// Reading baoji_multi before assignment throws InvalidOperationException, because
                /// the getter takes .Value.
                /// </summary>
                public byte baoji_multi
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _baoji_multi.Value;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._baoji_multi = value; }
        }
        /// <summary>
        /// This getter returns null when item_strong is unset; unlike baoji_multi, it does not
        /// throw.
        /// </summary>
        public ChItemStrong item_strong
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _item_strong;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._item_strong = value; }
        }
        }
}
