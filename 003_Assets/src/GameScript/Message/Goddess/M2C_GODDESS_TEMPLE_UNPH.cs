/*
 * Defines a message type with two int32 fields, a temple id and a position, followed by a repeated
 * list of Temple entries, and describes it to the PBBase serializer. The descriptor is created on
 * the first GetPBMsgInfo call, which also builds the descriptor for Temple. Every later caller
 * reuses it. Each instance holds two nullable ints and one list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PackGoddess
{
    public class M2C_GODDESS_TEMPLE_UNPH : PBBase.IPBData
    {
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call enters this block, and it registers all three fields together in
            // one pass.
            if( gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = new string(new char[] { 'P', 'a', 'c', 'k', 'G', 'o', 'd', 'd', 'e', 's', 's' });
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_TEMPLE_UNPH);
                gs_PBMsgInfo.strMsgName = new string(new char[] { 'M', '2', 'C', '_', 'G', 'O', 'D', 'D', 'E', 'S', 'S', '_', 'T', 'E', 'M', 'P', 'L', 'E', '_', 'U', 'N', 'P', 'H' });

                PBBase.CPBFieldInfo pbFld;
                
                pbFld = new PBBase.CPBFieldInfo(1, new string(new char[] { 'c', 'h', '_', 't', 'e', 'm', 'p', 'l', 'e', '_', 'i', 'd' }), false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFld);

                // Field numbers here are 1, 2 and 3, in the same order as the AddFldInfo calls.
                pbFld = new PBBase.CPBFieldInfo(2, new string(new char[] { 'p', 'o', 's' }), false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFld);

                // This is a repeated Temple field. Temple.GetPBMsgInfo() is evaluated here, so the
                // descriptor for Temple exists before this one is finished.
                pbFld = new PBBase.CPBFieldInfo(3, new string(new char[] { 'u', 'p', 'd', 'a', 't', 'e', '_', 't', 'e', 'm', 'p', 'l', 'e', 's' }), true, true, Temple.GetPBMsgInfo(), typeof(List<Temple>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFld);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        public int ch_temple_id
        {
            get
            {
                return _ch_temple_id.Value;
            }
            set
            {
                _ch_temple_id = value;
            }
        }

        public int pos
        {
            get
            {
                // Throws InvalidOperationException when pos is read before it is assigned.
                return _pos.Value;
            }
            set
            {
                _pos = value;
            }
        }

        public List<Temple> update_temples
        {
            get
            {
                // Returns the stored list itself. Assigning through the setter replaces it, null
                // included.
                return _update_temples;
            }
            set
            {
                _update_temples = value;
            }
        }


        public M2C_GODDESS_TEMPLE_UNPH( )
        {
        }

        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        int? _ch_temple_id = null;
        int? _pos = null;
        /// <summary>
        /// Begins as an empty list, so the getter returns a usable collection on a fresh message.
        /// </summary>
        List<Temple> _update_temples = new List<Temple>();
    }
}
