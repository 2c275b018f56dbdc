/*
 * Defines a message type that combines a repeated int32 list of temple ids, a single sort id and a
 * repeated list of Believe messages, and registers the layout with the PBBase serializer. Its
 * first two fields match C2M_GODDESS_TEMPLE_UPGRAD field for field, and a third field carries the
 * Believe entries. GetPBMsgInfo builds and caches the descriptor once, fetching the descriptor for
 * Believe along the way.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PackGoddess
{
    public class M2C_GODDESS_TEMPLE_UPGRAD : PBBase.IPBData
    {
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if( gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = new string(new char[] { 'P', 'a', 'c', 'k', 'G', 'o', 'd', 'd', 'e', 's', 's' });
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_TEMPLE_UPGRAD);
                gs_PBMsgInfo.strMsgName = new string(new char[] { 'M', '2', 'C', '_', 'G', 'O', 'D', 'D', 'E', 'S', 'S', '_', 'T', 'E', 'M', 'P', 'L', 'E', '_', 'U', 'P', 'G', 'R', 'A', 'D' });

                PBBase.CPBFieldInfo pbFld;
                
                // A repeated int32 field takes a list container type, an int32 element type, and
                // null because no nested descriptor is needed.
                pbFld = new PBBase.CPBFieldInfo(1, new string(new char[] { 'c', 'h', '_', 't', 'e', 'm', 'p', 'l', 'e', '_', 'i', 'd', 's' }), true, true, null, typeof(List<System.Int32>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFld);

                pbFld = new PBBase.CPBFieldInfo(2, new string(new char[] { 's', 'o', 'r', 't', '_', 'i', 'd' }), false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFld);

                // Field 3 links the descriptor for Believe, the same one that M2C_GODDESS_BELIEVE
                // uses for its own field 3.
                pbFld = new PBBase.CPBFieldInfo(3, new string(new char[] { 'b', 'e', 'l', 'i', 'e', 'v', 'e' }), true, true, Believe.GetPBMsgInfo(), typeof(List<Believe>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFld);

                // Called after all three AddFldInfo calls, the same order used by every descriptor
                // in these messages.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        public List<int> ch_temple_ids
        {
            get
            {
                return _ch_temple_ids;
            }
            set
            {
                _ch_temple_ids = value;
            }
        }

        public int sort_id
        {
            get
            {
                // Throws InvalidOperationException if sort_id was never set.
                return _sort_id.Value;
            }
            set
            {
                _sort_id = value;
            }
        }

        public List<Believe> believe
        {
            get
            {
                return _believe;
            }
            set
            {
                _believe = value;
            }
        }


        public M2C_GODDESS_TEMPLE_UPGRAD( )
        {
        }

        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// The two list fields start empty, and only sort_id starts as null.
        /// </summary>
        List<int> _ch_temple_ids = new List<int>();
        int? _sort_id = null;
        List<Believe> _believe = new List<Believe>();
    }
}
