using System;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackLovers
{
    public class C2B_LOVERS_EVOKE_CHOICE : IPBData
    {[MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_LOVERS_EVOKE_CHOICE()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo;
        private byte? _op_id; 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2B_LOVERS_EVOKE_CHOICE";
                gs_PBMsgInfo.strPkgName = "PackLovers";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_LOVERS_EVOKE_CHOICE);
                CPBFieldInfo cFldInfo = null;

                cFldInfo = new CPBFieldInfo(1, "op_id", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(cFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
public byte op_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
#if DEBUG
			    if(false == _op_id.HasValue) throw new InvalidOperationException("Getting a null value!");
#endif
                return (byte)(_op_id); 
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _op_id = value; 
            }
        }    
    }
    public class B2C_LOVERS_EVOKE_CHOICE : IPBData
    {[MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_LOVERS_EVOKE_CHOICE()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo;
        private byte? _op_id; 
            private ulong? _gcid; 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "B2C_LOVERS_EVOKE_CHOICE";
                gs_PBMsgInfo.strPkgName = "PackLovers";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_LOVERS_EVOKE_CHOICE);
                CPBFieldInfo cFldInfo = null;

                cFldInfo = new CPBFieldInfo(1, "op_id", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(cFldInfo);
                cFldInfo = new CPBFieldInfo(2, "gcid", false, false, null, typeof(ulong), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
                gs_PBMsgInfo.AddFldInfo(cFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
public byte op_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
#if DEBUG
			    if(false == _op_id.HasValue) throw new InvalidOperationException("Getting a null value!");
#endif
                return (byte)(_op_id); 
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _op_id = value; 
            }
        }    
public ulong gcid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
#if DEBUG
			    if(false == _gcid.HasValue) throw new InvalidOperationException("Getting a null value!");
#endif
                return (ulong)(_gcid); 
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _gcid = value; 
            }
        }    
    }
}
