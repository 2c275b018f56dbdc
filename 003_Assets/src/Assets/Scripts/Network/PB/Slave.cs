/*
 * Defines the Slave record: eleven values keyed by field numbers 1 to 11, each stored in a backing
 * field that is null until set. GetPBMsgInfo lazily builds one static description, then caches it
 * for all later calls. The description lists the type, package name and message name, and for each
 * field its number, name, CLR type and data type. Most properties read through .Value and so throw
 * if the value was never set; nick and last_devote_time return null instead.
 */
using System;
using PBBase;

namespace PackSlave
{
    #region Gaming PB Message Info
    public class Slave: IPBData
    {
        /// <summary>
        /// Built once by GetPBMsgInfo and then reused; every Slave instance shares it.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo = null;
        #region gaming engine data field : Private Variables
        /// <summary>
        /// Each backing field starts null to mark a value that has not been set; the setters
        /// replace it with the given value.
        /// </summary>
        private Nullable<long> _character_id = null;
        private string _nick = null;
        private Nullable<int> _expire = null;
        private Nullable<ushort> _level = null;
        private Nullable<byte> _gender = null;
        private Nullable<byte> _prof = null;
        private Nullable<int> _last_devote_time = null;
        private Nullable<int> _wuqi_eid = null;
        private Nullable<int> _yifu_avatar_eid = null;
        private Nullable<uint> _qihun_wuqi = null;
        private Nullable<uint> _qihun_yifu = null;
        #endregion

        #region alias operation in CSharp
        #endregion

        #region gaming engine data field : Constructor
        public Slave() { }
        #endregion


        #region PB Message Info
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The description is built only when the cache is empty, so the AddFldInfo calls below
            // run only on the first call.
            if( null == gs_PBMsgInfo ){
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof( Slave );
                gs_PBMsgInfo.strPkgName = "PackSlave";
                gs_PBMsgInfo.strMsgName = "Slave";

                // Each entry passes the field number, the name, two flags, a null argument, the
                // CLR type, the data type enum and two more flags; the name strings match the
                // property names below.
                CPBFieldInfo pbFld;
                
                pbFld = new CPBFieldInfo( 1, "character_id", false, false, null, typeof( long ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                pbFld = new CPBFieldInfo( 2, "nick", false, false, null, typeof( string ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                pbFld = new CPBFieldInfo( 3, "expire", false, false, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                pbFld = new CPBFieldInfo( 4, "level", false, false, null, typeof( ushort ), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT16, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                pbFld = new CPBFieldInfo( 5, "gender", false, false, null, typeof( byte ), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                pbFld = new CPBFieldInfo( 6, "prof", false, false, null, typeof( byte ), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                // Only this field passes true as the fourth argument, and last_devote_time is also
                // the only Slave property that exposes its nullable value directly instead of
                // unwrapping it.
                pbFld = new CPBFieldInfo( 7, "last_devote_time", false, true, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                pbFld = new CPBFieldInfo( 8, "wuqi_eid", false, false, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                pbFld = new CPBFieldInfo( 9, "yifu_avatar_eid", false, false, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                pbFld = new CPBFieldInfo( 10, "qihun_wuqi", false, false, null, typeof( uint ), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                pbFld = new CPBFieldInfo( 11, "qihun_yifu", false, false, null, typeof( uint ), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );

                // Called once, after the last field is added and before the cached description is
                // returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
        #endregion
        #region accesser functions in MONO
        public long character_id
        {
            // Throws InvalidOperationException if character_id was never set; the same holds for
            // every .Value getter in this class.
            get{ return _character_id.Value; }
            set { _character_id = value; }
        }
        
        
        public string nick
        {
            // Returns null when nick has not been set, with no exception.
            get{ return _nick; }
            set { _nick = value; }
        }
        
        
        public int expire
        {
            get{ return _expire.Value; }
            set { _expire = value; }
        }
        
        
        public ushort level
        {
            get{ return _level.Value; }
            set { _level = value; }
        }
        
        
        public byte gender
        {
            get{ return _gender.Value; }
            set { _gender = value; }
        }
        
        
        public byte prof
        {
            get{ return _prof.Value; }
            set { _prof = value; }
        }
        
        
        /// <summary>
        /// Callers must check HasValue, because an unset last_devote_time comes back as null rather
        /// than throwing.
        /// </summary>
        public Nullable<int> last_devote_time
        {
            get{ return _last_devote_time; }
            set { _last_devote_time = value; }
        }
        
        
        public int wuqi_eid
        {
            get{ return _wuqi_eid.Value; }
            set { _wuqi_eid = value; }
        }
        
        
        public int yifu_avatar_eid
        {
            get{ return _yifu_avatar_eid.Value; }
            set { _yifu_avatar_eid = value; }
        }
        
        
        /// <summary>
        /// Declared uint, matching the PBDT_UINT32 entry registered for field 10.
        /// </summary>
        public uint qihun_wuqi
        {
            get{ return _qihun_wuqi.Value; }
            set { _qihun_wuqi = value; }
        }
        
        
        public uint qihun_yifu
        {
            get{ return _qihun_yifu.Value; }
            set { _qihun_yifu = value; }
        }
        #endregion
    }
    #endregion //Gaming PB Message Info

}
