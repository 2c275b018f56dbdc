/*
 * Declares the message C2PKB_CHARM_FLOWER_RECORDS of package PackPkCharm, which has a byte field
 * named type and two int fields named from and num. On first use GetPBMsgInfo builds one static
 * CPBMessageInfo that lists them as fields 1 to 3, and every later call returns that cached
 * object. Values live in nullable backing fields, so each getter works only after its setter has
 * run.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackPkCharm
{
    public class C2PKB_CHARM_FLOWER_RECORDS : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2PKB_CHARM_FLOWER_RECORDS()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built once and then shared, so all three fields are registered a
            // single time.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                {
                    gs_PBMsgInfo.strPkgName = "PackPkCharm";
                    gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_CHARM_FLOWER_RECORDS);
                    gs_PBMsgInfo.strMsgName = "C2PKB_CHARM_FLOWER_RECORDS";

                    CPBFieldInfo tmpInfo = null;

                    // type is mapped as typeof(byte) with PBDT_UINT8, so it holds 0 to 255, and an
                    // int larger than that needs an explicit cast before it can be assigned.
                    tmpInfo = new CPBFieldInfo(1, "type", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false , false);
                    gs_PBMsgInfo.AddFldInfo(tmpInfo);

                    tmpInfo = new CPBFieldInfo(2, "from", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false , false);
                    gs_PBMsgInfo.AddFldInfo(tmpInfo);

                    tmpInfo = new CPBFieldInfo(3, "num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false , false);
                    gs_PBMsgInfo.AddFldInfo(tmpInfo);

                }

                // Called after the third field is registered.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// The getter returns _type.Value, which throws InvalidOperationException while _type is
        /// still null. The from and num properties behave the same way.
        /// </summary>
        private byte? _type = null;
        public byte type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _type.Value;}
	    
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_type = value;}
        }

        private int? _from = null;
        public int from
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _from.Value;}
	    
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_from = value;}
        }

        private int? _num = null;
        public int num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _num.Value;}
	    
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_num = value;}
        }

    }
}
