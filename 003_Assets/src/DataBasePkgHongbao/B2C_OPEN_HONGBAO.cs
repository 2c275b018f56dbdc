/*
 * Describes the message B2C_OPEN_HONGBAO in package PackChatHongBao, made of seven int fields and
 * one list of HONGBAO_ITEM entries, numbered 1 to 8 in the descriptor. GetPBMsgInfo builds the
 * static CPBMessageInfo once, registering each field with its number, name, CLR type and
 * PBMSG_DATATYPE code, then calls AddFldInfoFinished after the last one. Each int property keeps
 * its value in a nullable backing field, so a field that was never set can be told apart from one
 * set to 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackChatHongBao
{
    public class B2C_OPEN_HONGBAO : IPBData
    {
        /// <summary>
        /// Built lazily by GetPBMsgInfo and reused for every later call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        
        /// <summary>
        /// Each int? below stays null until its setter runs. The matching getter reads .Value, so
        /// it throws InvalidOperationException while the field is null.
        /// </summary>
        private int? _id;
        
        private int? _status;
        
        private int? _total_gold_num;
        
        private int? _get_gold_num;
        
        private int? _hongbao_num;
        
        /// <summary>
        /// Unlike the int fields, this list reads back as null when unset instead of throwing.
        /// </summary>
        private List<HONGBAO_ITEM> _items;
        
        private int? _sort_id;
        
        private int? _equip_id;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_OPEN_HONGBAO()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo;
            // Only the first call enters this block. Later calls return the cached descriptor
            // without rebuilding it.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChatHongBao";
                gs_PBMsgInfo.strMsgName = "B2C_OPEN_HONGBAO";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPEN_HONGBAO);
                // The arguments are the field number, the name, two flags, a nested descriptor
                // (null for scalars), the CLR type, the data-type code and two more flags. Scalar
                // fields here pass false for all four flags.
                fieldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(2, "status", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(3, "total_gold_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(4, "get_gold_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(5, "hongbao_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // This is the one list field. Both leading flags are true, it carries
                // HONGBAO_ITEM's descriptor, and its type is List<HONGBAO_ITEM>. It takes number
                // 6, between hongbao_num (5) and sort_id (7), following the order of the backing
                // fields.
                fieldInfo = new CPBFieldInfo(6, "items", true, true, HONGBAO_ITEM.GetPBMsgInfo(), typeof(List<HONGBAO_ITEM>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(7, "sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(8, "equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // Runs after all eight AddFldInfo calls, so any new field must be added above it.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        public int id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws if id was never assigned, because _id is still null.
                return this._id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Wrapping the value in int? marks the field as present, and no setter here can
                // return it to null.
                this._id = new int?(value);
            }
        }
        
        public int status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._status.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._status = new int?(value);
            }
        }
        
        public int total_gold_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._total_gold_num.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._total_gold_num = new int?(value);
            }
        }
        
        public int get_gold_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._get_gold_num.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._get_gold_num = new int?(value);
            }
        }
        
        public int hongbao_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._hongbao_num.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._hongbao_num = new int?(value);
            }
        }
        
        public List<HONGBAO_ITEM> items
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the stored list itself, so changes made through it show up in this
                // message.
                return this._items;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._items = value;
            }
        }
        
        public int sort_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._sort_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._sort_id = new int?(value);
            }
        }
        
        public int equip_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Like the other int getters, this throws while _equip_id is null.
                return this._equip_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._equip_id = new int?(value);
            }
        }
        
    }
}
