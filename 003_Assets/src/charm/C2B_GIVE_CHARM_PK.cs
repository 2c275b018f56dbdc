/*
 * Declares the message C2B_GIVE_CHARM_PK of package PackPkCharm, which carries a string unique_key
 * and three int fields: itemid, itemnum and goldnum. On its first call GetPBMsgInfo builds one
 * shared CPBMessageInfo that lists those fields as numbers 1 to 4, with their CLR types and
 * PBMSG_DATATYPE codes, and every later call returns that same object. Each instance keeps its
 * values in private backing fields, and the int fields are nullable so an instance can tell an
 * assigned value from one never set.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackPkCharm
{
    public class C2B_GIVE_CHARM_PK : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_GIVE_CHARM_PK()
        {
        }

        /// <summary>
        /// Shared by every instance and stays null until GetPBMsgInfo first runs.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds the descriptor, so later calls cannot add the four fields
            // a second time.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                {
                    gs_PBMsgInfo.strPkgName = "PackPkCharm";
                    gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GIVE_CHARM_PK);
                    gs_PBMsgInfo.strMsgName = "C2B_GIVE_CHARM_PK";

                    CPBFieldInfo tmpInfo = null;

                    // Field numbers 1 to 4 follow the order of the AddFldInfo calls, and each
                    // scalar field passes false for both flags and null for the nested descriptor.
                    tmpInfo = new CPBFieldInfo(1, "unique_key", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false , false);
                    gs_PBMsgInfo.AddFldInfo(tmpInfo);

                    tmpInfo = new CPBFieldInfo(2, "itemid", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false , false);
                    gs_PBMsgInfo.AddFldInfo(tmpInfo);

                    tmpInfo = new CPBFieldInfo(3, "itemnum", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false , false);
                    gs_PBMsgInfo.AddFldInfo(tmpInfo);

                    tmpInfo = new CPBFieldInfo(4, "goldnum", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false , false);
                    gs_PBMsgInfo.AddFldInfo(tmpInfo);

                }

                // Runs only after all four fields have been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        private string _unique_key = null;
        public string unique_key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _unique_key;}
	    
            // Each accessor is marked NoInlining, so the JIT keeps it as a separate call instead
            // of folding it into the caller.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_unique_key = value;}
        }

        /// <summary>
        /// Reading itemid before it is set throws InvalidOperationException, because the getter
        /// takes .Value of a null int?. The same holds for itemnum and goldnum.
        /// </summary>
        private int? _itemid = null;
        public int itemid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _itemid.Value;}
	    
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_itemid = value;}
        }

        private int? _itemnum = null;
        public int itemnum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _itemnum.Value;}
	    
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_itemnum = value;}
        }

        private int? _goldnum = null;
        public int goldnum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _goldnum.Value;}
	    
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_goldnum = value;}
        }

    }
}
