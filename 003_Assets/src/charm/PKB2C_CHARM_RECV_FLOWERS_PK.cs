/*
 * Declares PKB2C_CHARM_RECV_FLOWERS_PK in package PackPkCharm, which has two int fields:
 * total_recvnum (field 1) and charm_value (field 2). On its first call GetPBMsgInfo creates the
 * shared CPBMessageInfo, registers both fields as PBDT_INT32 and closes the list with
 * AddFldInfoFinished, and from then on it returns the cached object.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackPkCharm
{
    public class PKB2C_CHARM_RECV_FLOWERS_PK : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKB2C_CHARM_RECV_FLOWERS_PK()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Skips the build once the descriptor exists, so the two fields are added only once.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                {
                    gs_PBMsgInfo.strPkgName = "PackPkCharm";
                    gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_CHARM_RECV_FLOWERS_PK);
                    gs_PBMsgInfo.strMsgName = "PKB2C_CHARM_RECV_FLOWERS_PK";

                    CPBFieldInfo tmpInfo = null;

                    tmpInfo = new CPBFieldInfo(1, "total_recvnum", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false , false);
                    gs_PBMsgInfo.AddFldInfo(tmpInfo);

                    tmpInfo = new CPBFieldInfo(2, "charm_value", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false , false);
                    gs_PBMsgInfo.AddFldInfo(tmpInfo);

                }

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Both properties wrap an int? that starts as null. Reading either one before it is set
        /// throws InvalidOperationException from .Value, while a stored 0 reads back as 0.
        /// </summary>
        private int? _total_recvnum = null;
        public int total_recvnum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _total_recvnum.Value;}
	    
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_total_recvnum = value;}
        }

        private int? _charm_value = null;
        public int charm_value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _charm_value.Value;}
	    
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_charm_value = value;}
        }

    }
}
