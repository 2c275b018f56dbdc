/*
 * Defines a message type with two int32 fields, a temple id and a sort id, and describes their
 * wire layout to the PBBase serializer. GetPBMsgInfo builds one shared CPBMessageInfo the first
 * time it is called and returns that same object afterwards, while each instance holds its own
 * values.
 */
using System;
using System.Runtime.InteropServices;

namespace PackGoddess
{
    public class C2M_GODDESS_BELIEVE : PBBase.IPBData
    {
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built lazily on the first call and cached in the static field, so
            // later calls and all instances share it.
            if( gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = new string(new char[] { 'P', 'a', 'c', 'k', 'G', 'o', 'd', 'd', 'e', 's', 's' });
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_BELIEVE);
                gs_PBMsgInfo.strMsgName = new string(new char[] { 'C', '2', 'M', '_', 'G', 'O', 'D', 'D', 'E', 'S', 'S', '_', 'B', 'E', 'L', 'I', 'E', 'V', 'E' });

                PBBase.CPBFieldInfo pbFld;
                
                // Field 1 is a scalar int32, and the null argument takes the place of the nested
                // descriptor that message-typed fields pass.
                pbFld = new PBBase.CPBFieldInfo(1, new string(new char[] { 'c', 'h', '_', 't', 'e', 'm', 'p', 'l', 'e', '_', 'i', 'd' }), false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFld);

                pbFld = new PBBase.CPBFieldInfo(2, new string(new char[] { 's', 'o', 'r', 't', '_', 'i', 'd' }), false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFld);

                // Called once, after the last AddFldInfo call.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        public int ch_temple_id
        {
            get
            {
                // The nullable backing field starts as null, so reading before any assignment
                // throws InvalidOperationException.
                return _ch_temple_id.Value;
            }
            set
            {
                _ch_temple_id = value;
            }
        }

        public int sort_id
        {
            get
            {
                return _sort_id.Value;
            }
            set
            {
                _sort_id = value;
            }
        }


        public C2M_GODDESS_BELIEVE( )
        {
        }

        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Stays null until the setter runs, and the getter has no fallback default.
        /// </summary>
        int? _ch_temple_id = null;
        int? _sort_id = null;
    }
}
