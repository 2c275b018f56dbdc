/*
 * Describes a message-list record for PBBase in the same shape as the other message classes.
 * GetPBMsgInfo builds and caches, on first call, a CPBMessageInfo with five fields numbered 1 to
 * 5. Each instance keeps one backing field per entry. msg_id and my_time are registered with the
 * second flag false and exposed as plain ints, while param1 to param3 are strings.
 */
namespace PackSlave
{
    using System;
    using PBBase;
    
    public class MsgList : PBBase.IPBData
    {
        public MsgList() { }
        
        /// <summary>
        /// Null until GetPBMsgInfo first runs; afterwards every call returns this same object.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(MsgList);
                gs_PBMsgInfo.strMsgName = "MsgList";
                gs_PBMsgInfo.strPkgName = "PackSlave";
                PBBase.CPBFieldInfo _fld;
                // Both int fields here pass false as the second flag, and both have non-nullable
                // int properties below.
                _fld = new PBBase.CPBFieldInfo(1, "msg_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(_fld);
                _fld = new PBBase.CPBFieldInfo(2, "my_time", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(_fld);
                // The three param fields share the string code 20 and the true second flag, so
                // each may be left null.
                _fld = new PBBase.CPBFieldInfo(3, "param1", false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(_fld);
                _fld = new PBBase.CPBFieldInfo(4, "param2", false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(_fld);
                _fld = new PBBase.CPBFieldInfo(5, "param3", false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(_fld);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        #region _msg_id properties
        
        /// <summary>
        /// Remains null on a new instance, so the msg_id getter throws InvalidOperationException
        /// until a value is assigned.
        /// </summary>
        private Nullable<int> _msg_id;
        public int msg_id
        {
            get
            {
                return _msg_id.Value;
            }
            set
            {
                _msg_id = value;
            }
        }
        #endregion
        
        #region _my_time properties
        
        /// <summary>
        /// Same rule as msg_id: my_time must be set before it is read, or Nullable.Value throws.
        /// </summary>
        private Nullable<int> _my_time;
        public int my_time
        {
            get
            {
                return _my_time.Value;
            }
            set
            {
                _my_time = value;
            }
        }
        #endregion
        
        #region _param1 properties
        
        /// <summary>
        /// Null until assigned, as are param2 and param3.
        /// </summary>
        private System.String _param1;
        public System.String param1
        {
            get
            {
                return _param1;
            }
            set
            {
                _param1 = value;
            }
        }
        #endregion
        
        #region _param2 properties
        
        private System.String _param2;
        public System.String param2
        {
            get
            {
                return _param2;
            }
            set
            {
                _param2 = value;
            }
        }
        #endregion
        
        #region _param3 properties
        
        private System.String _param3;
        public System.String param3
        {
            get
            {
                return _param3;
            }
            set
            {
                _param3 = value;
            }
        }
        #endregion
    }
}
