/*
 * Defines the SalveEnemy record with two values, a 64-bit character_id and a 32-bit my_time, each
 * held in a nullable backing field that stays null until its setter runs. On its first call,
 * GetPBMsgInfo builds a static description of the record: its type, package name, message name and
 * one entry per field number. Every later call returns that same cached object.
 */
using System;
using PBBase;

namespace PackSlave
{
    #region Gaming PB Message Info
    public class SalveEnemy: IPBData
    {
        /// <summary>
        /// Null until the first GetPBMsgInfo call, then shared by every instance.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo = null;
        #region gaming engine data field : Private Variables
        private Nullable<long> _character_id = null;
        private Nullable<int> _my_time = null;
        #endregion

        #region alias operation in CSharp
        #endregion

        #region gaming engine data field : Constructor
        public SalveEnemy() { }
        #endregion


        #region PB Message Info
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if( null == gs_PBMsgInfo ){
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof( SalveEnemy );
                gs_PBMsgInfo.strPkgName = "PackSlave";
                gs_PBMsgInfo.strMsgName = "SalveEnemy";

                CPBFieldInfo pbFld;
                
                pbFld = new CPBFieldInfo( 1, "character_id", false, false, null, typeof( long ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                pbFld = new CPBFieldInfo( 2, "my_time", false, false, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
        #endregion
        #region accesser functions in MONO
        public long character_id
        {
            // Reading before a value is set throws InvalidOperationException, because
            // Nullable<long>.Value has nothing to return; the my_time getter behaves the same way.
            get{ return _character_id.Value; }
            set { _character_id = value; }
        }
        
        
        public int my_time
        {
            get{ return _my_time.Value; }
            set { _my_time = value; }
        }
        #endregion
    }
    #endregion //Gaming PB Message Info

}
