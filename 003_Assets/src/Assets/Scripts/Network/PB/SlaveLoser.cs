/*
 * Defines the SlaveLoser record: thirteen values, one of them a list of integers, with nullable or
 * reference backing fields that start null until set. GetPBMsgInfo lazily fills a static
 * description with each field's number, name, CLR type and data type. It returns the cached object
 * on every call after the first. Five properties, such as character_id and my_time, unwrap through
 * .Value and throw when unset. The seven fields registered with a true fourth argument return null
 * directly through their properties.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackSlave
{
    #region Gaming PB Message Info
    public class SlaveLoser: IPBData
    {
        /// <summary>
        /// Shared, lazily built description that stays null until GetPBMsgInfo first runs.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo = null;
        #region gaming engine data field : Private Variables
        private Nullable<long> _character_id = null;
        private string _nick = null;
        private Nullable<byte> _slave_type = null;
        private Nullable<int> _slave_type_expire = null;
        private Nullable<int> _fight_capacity = null;
        private string _gang_title = null;
        private string _master_nick = null;
        private Nullable<int> _master_fight_capacity = null;
        private Nullable<int> _fight_pet_id = null;
        /// <summary>
        /// Stays null until a list is assigned; the setter stores the caller's list reference, so
        /// later changes to that list show through this object.
        /// </summary>
        private List<int> _heti_pet_ids = null;
        private Nullable<int> _safe_expire = null;
        private Nullable<ushort> _level = null;
        private Nullable<int> _my_time = null;
        #endregion

        #region alias operation in CSharp
        #endregion

        #region gaming engine data field : Constructor
        public SlaveLoser() { }
        #endregion


        #region PB Message Info
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds the description; every later call skips straight to the
            // return.
            if( null == gs_PBMsgInfo ){
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof( SlaveLoser );
                gs_PBMsgInfo.strPkgName = "PackSlave";
                gs_PBMsgInfo.strMsgName = "SlaveLoser";

                CPBFieldInfo pbFld;
                
                pbFld = new CPBFieldInfo( 1, "character_id", false, false, null, typeof( long ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                pbFld = new CPBFieldInfo( 2, "nick", false, false, null, typeof( string ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                // slave_type is a single byte, so its values run from 0 to 255.
                pbFld = new CPBFieldInfo( 3, "slave_type", false, false, null, typeof( byte ), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                pbFld = new CPBFieldInfo( 4, "slave_type_expire", false, false, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                pbFld = new CPBFieldInfo( 5, "fight_capacity", false, false, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                // From here on, every field except my_time passes true as the fourth argument, and
                // those properties return their nullable or reference value without unwrapping it.
                pbFld = new CPBFieldInfo( 6, "gang_title", false, true, null, typeof( string ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                pbFld = new CPBFieldInfo( 7, "master_nick", false, true, null, typeof( string ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                pbFld = new CPBFieldInfo( 8, "master_fight_capacity", false, true, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                pbFld = new CPBFieldInfo( 9, "fight_pet_id", false, true, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                // This is the only list field and the only entry whose third argument is true; its
                // CLR type is List<int>, while the data type names the int32 element type.
                pbFld = new CPBFieldInfo( 10, "heti_pet_ids", true, true, null, typeof( List<int> ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                // Number 11 is not registered, so the field numbers here do not run in step with
                // the order of AddFldInfo calls: safe_expire is number 12 though it is the
                // eleventh entry.
                pbFld = new CPBFieldInfo( 12, "safe_expire", false, true, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                pbFld = new CPBFieldInfo( 13, "level", false, true, null, typeof( ushort ), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT16, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );


                // my_time is registered last, as number 14, with a false fourth argument, and its
                // property unwraps through .Value.
                pbFld = new CPBFieldInfo( 14, "my_time", false, false, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
                gs_PBMsgInfo.AddFldInfo( pbFld );

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
        #endregion
        #region accesser functions in MONO
        public long character_id
        {
            // Throws InvalidOperationException if character_id was never set, as do slave_type,
            // slave_type_expire, fight_capacity and my_time.
            get{ return _character_id.Value; }
            set { _character_id = value; }
        }
        
        
        public string nick
        {
            get{ return _nick; }
            set { _nick = value; }
        }
        
        
        public byte slave_type
        {
            get{ return _slave_type.Value; }
            set { _slave_type = value; }
        }
        
        
        public int slave_type_expire
        {
            get{ return _slave_type_expire.Value; }
            set { _slave_type_expire = value; }
        }
        
        
        public int fight_capacity
        {
            get{ return _fight_capacity.Value; }
            set { _fight_capacity = value; }
        }
        
        
        public string gang_title
        {
            get{ return _gang_title; }
            set { _gang_title = value; }
        }
        
        
        public string master_nick
        {
            get{ return _master_nick; }
            set { _master_nick = value; }
        }
        
        
        public Nullable<int> master_fight_capacity
        {
            get{ return _master_fight_capacity; }
            set { _master_fight_capacity = value; }
        }
        
        
        public Nullable<int> fight_pet_id
        {
            get{ return _fight_pet_id; }
            set { _fight_pet_id = value; }
        }
        
        
        public List<int> heti_pet_ids
        {
            // Returns null when no list was set, so callers that iterate it must check for null
            // first.
            get{ return _heti_pet_ids; }
            set { _heti_pet_ids = value; }
        }
        
        
        public Nullable<int> safe_expire
        {
            get{ return _safe_expire; }
            set { _safe_expire = value; }
        }
        
        
        /// <summary>
        /// Unlike Slave.level, this property is Nullable&lt;ushort&gt;, so an unset level reads as
        /// null.
        /// </summary>
        public Nullable<ushort> level
        {
            get{ return _level; }
            set { _level = value; }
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
