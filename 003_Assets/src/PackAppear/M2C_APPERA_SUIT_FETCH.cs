/*
 * Describes a message of two 32-bit integer fields to the PBBase layer and carries their values.
 * GetPBMsgInfo builds one shared descriptor on its first call, naming the package, the message and
 * the type to create, and registers suit_id as field 1 and reach_num as field 2. The properties
 * write through to nullable backing fields, so a value that was never set stays null.
 */
using System;
using PBBase;

namespace PackAppear
{
    public class M2C_APPERA_SUIT_FETCH : IPBData
    {

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built only on the first call, and later calls return the cached
            // one without adding the fields again.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackAppear";
                gs_PBMsgInfo.strMsgName = "M2C_APPERA_SUIT_FETCH";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_APPERA_SUIT_FETCH);



                {
                    CPBFieldInfo fieldInfo = new CPBFieldInfo(1, "suit_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                }

                {
                    CPBFieldInfo fieldInfo = new CPBFieldInfo(2, "reach_num", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                }

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;

        public System.Int32 suit_id
        {
            set
            {
                this._suit_id = new System.Nullable<int>(value);
            }

            get
            {
                // Throws InvalidOperationException if suit_id was never set, because Value is read
                // from a null Nullable.
                return this._suit_id.Value;
            }
        }


        public System.Int32 reach_num
        {
            set
            {
                this._reach_num = new System.Nullable<int>(value);
            }

            get
            {
                return this._reach_num.Value;
            }
        }


        public M2C_APPERA_SUIT_FETCH()
        {
        }
        private Nullable<System.Int32> _suit_id;

        private Nullable<System.Int32> _reach_num;
    }
}
