/*
 * Declares PKB2C_CHARM_FLOWER_RECORDS in package PackPkCharm, which holds a byte type, an int
 * from, a list of CharmRecord entries and an int total. GetPBMsgInfo builds its shared
 * CPBMessageInfo once, and for the records field it calls CharmRecord.GetPBMsgInfo, so
 * CharmRecord's descriptor is fetched while this one is being built. The type and from fields
 * match C2PKB_CHARM_FLOWER_RECORDS in number, name and type (1 and 2, byte and int).
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackPkCharm
{
    public class PKB2C_CHARM_FLOWER_RECORDS : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKB2C_CHARM_FLOWER_RECORDS()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The first call fills the field list and later calls only return it.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                {
                    gs_PBMsgInfo.strPkgName = "PackPkCharm";
                    gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_CHARM_FLOWER_RECORDS);
                    gs_PBMsgInfo.strMsgName = "PKB2C_CHARM_FLOWER_RECORDS";

                    CPBFieldInfo tmpInfo = null;

                    tmpInfo = new CPBFieldInfo(1, "type", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false , false);
                    gs_PBMsgInfo.AddFldInfo(tmpInfo);

                    tmpInfo = new CPBFieldInfo(2, "from", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false , false);
                    gs_PBMsgInfo.AddFldInfo(tmpInfo);

                    // Field 3 is the only field here that passes true for both flags. It also
                    // passes a nested descriptor, a List<CharmRecord> type and PBDT_MESSAGE,
                    // whereas the scalar fields pass false and null.
                    tmpInfo = new CPBFieldInfo(3, "records", true, true, CharmRecord.GetPBMsgInfo(), typeof(List<CharmRecord>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false , false);
                    gs_PBMsgInfo.AddFldInfo(tmpInfo);

                    // total comes after records as field 4, so the numbering keeps following the
                    // order of the AddFldInfo calls.
                    tmpInfo = new CPBFieldInfo(4, "total", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false , false);
                    gs_PBMsgInfo.AddFldInfo(tmpInfo);

                }

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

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

        /// <summary>
        /// Unlike the nullable scalar fields, records is a reference that starts as null. Its
        /// getter returns null rather than throwing until a list is assigned, and the setter stores
        /// the caller's own list object.
        /// </summary>
        private List<CharmRecord> _records = null;
        public List<CharmRecord> records
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _records;}
	    
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_records = value;}
        }

        /// <summary>
        /// The getter throws InvalidOperationException if total was never set.
        /// </summary>
        private int? _total = null;
        public int total
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _total.Value;}
	    
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_total = value;}
        }

    }
}
