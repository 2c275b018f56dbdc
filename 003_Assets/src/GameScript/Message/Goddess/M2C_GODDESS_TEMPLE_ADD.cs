/*
 * Defines a message type that holds a single nested Temple under field 1. It registers that layout
 * with the PBBase serializer through a descriptor that is built once and then shared.
 */
using System.Runtime.InteropServices;

namespace PackGoddess
{
    public class M2C_GODDESS_TEMPLE_ADD : PBBase.IPBData
    {
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if( gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = new string(new char[] { 'P', 'a', 'c', 'k', 'G', 'o', 'd', 'd', 'e', 's', 's' });
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_TEMPLE_ADD);
                gs_PBMsgInfo.strMsgName = new string(new char[] { 'M', '2', 'C', '_', 'G', 'O', 'D', 'D', 'E', 'S', 'S', '_', 'T', 'E', 'M', 'P', 'L', 'E', '_', 'A', 'D', 'D' });

                PBBase.CPBFieldInfo pbFld;
                
                // This is a single message field, not a repeated one. Both flags are false, as
                // with scalar fields, yet the descriptor from Temple is passed and the type is
                // Temple itself rather than a list.
                pbFld = new PBBase.CPBFieldInfo(1, new string(new char[] { 't', 'e', 'm', 'p', 'l', 'e' }), false, false, Temple.GetPBMsgInfo(), typeof(Temple), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFld);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        public Temple temple
        {
            get
            {
                return _temple;
            }
            set
            {
                _temple = value;
            }
        }


        public M2C_GODDESS_TEMPLE_ADD( )
        {
        }

        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Unlike the list fields in the other messages, this starts as null, so readers must check
        /// for null before using it if no temple was set.
        /// </summary>
        Temple _temple = null;
    }
}
