/*
 * Describes a PackLovers message that carries one unsigned 64-bit value, gcid. GetPBMsgInfo builds
 * a single static CPBMessageInfo on the first call. It records the package name, message name,
 * type to instantiate and one field description, then calls AddFldInfoFinished. Every later call
 * returns that same object.
 */
using System.Runtime.CompilerServices;
using PBBase;
namespace PackLovers
{
    public class B2C_LOVERS_EVOKE:IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_LOVERS_EVOKE()
        {}
        #region IPBData 成员
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackLovers";
                gs_PBMsgInfo.strMsgName = "B2C_LOVERS_EVOKE";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_LOVERS_EVOKE);


                CPBFieldInfo fldInfo;

                // Field number 1 is registered as gcid. It is passed as not nullable and not an
                // array, with no array type. The CLR type ulong, which matches the property below,
                // is paired with the PBDT_UINT64 type code.
                fldInfo = new CPBFieldInfo(1,
                                                "gcid",       //名字
                                                false,      //是否可以为空
                                                false,      //是否是数组
                                                null,       //数组类型
                                                typeof(ulong),        (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64,        //FieldType
                                                false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);


                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

        /// <summary>
        /// Stays null until gcid is assigned, so reading gcid before any assignment makes .Value
        /// throw InvalidOperationException.
        /// </summary>
        private ulong? _gcid;
        public ulong gcid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _gcid.Value;}
             [MethodImpl(MethodImplOptions.NoInlining)]
            set{_gcid=value;}
        }
}
}
