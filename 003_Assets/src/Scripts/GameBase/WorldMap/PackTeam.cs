/*
 * Defines four team-related message types for the PBBase layer, each pairing a lazily built
 * descriptor with properties that hold one message's values. In every class, GetPBMsgInfo fills a
 * static CPBMessageInfo on its first call. It records the class type and the package and message
 * names, adds one CPBFieldInfo per field in field-number order, and then calls AddFldInfoFinished.
 * Every descriptor field name matches a property name, and each class keeps its own static
 * descriptor.
 */
using ProtoBuf; 
using PBBase; 

namespace PackTeam
{
    /// <summary>
    /// Carries a uint32 child_game_type_id and a string code, registered as fields 1 and 2.
    /// </summary>
    public class C2M_TEAM_CREATE_TEAM : IPBData 
    {

        #region IPBData 成员
 
        /// <summary>
        /// The constructor sets nothing, so every backing field starts null until its setter is
        /// called.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public  C2M_TEAM_CREATE_TEAM ()
        {
        }
 
        static CPBMessageInfo gs_PBMsgInfo;
    
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo ()
        {
           // The null check means the descriptor is built once. Later calls skip straight to the
           // return and do not add the fields a second time.
           if(gs_PBMsgInfo == null)
           {
              gs_PBMsgInfo = new CPBMessageInfo();
              gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TEAM_CREATE_TEAM);
              gs_PBMsgInfo.strPkgName = "PackTeam";
              gs_PBMsgInfo.strMsgName = "C2M_TEAM_CREATE_TEAM";
              CPBFieldInfo fldInfo;
              
              fldInfo = new CPBFieldInfo(1, "child_game_type_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
              gs_PBMsgInfo.AddFldInfo(fldInfo);
              // code is the only field here with its second flag set to true. Since string is a
              // reference type, an unset code reads as null and does not throw.
              fldInfo = new CPBFieldInfo(2, "code", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
              gs_PBMsgInfo.AddFldInfo(fldInfo);
              gs_PBMsgInfo.AddFldInfoFinished();
           }
    
           return gs_PBMsgInfo;
        }
        #endregion
        /// <summary>
        /// The backing field is nullable, but the public getter unwraps it, so reading
        /// child_game_type_id before it is set throws InvalidOperationException.
        /// </summary>
        private uint? _child_game_type_id;
        public uint child_game_type_id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (uint)_child_game_type_id; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _child_game_type_id = value; }
        }
        private string _code;
        public string code
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _code; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _code = value; }
        }

    }

    /// <summary>
    /// Carries child_game_type_id back together with an id, both as uint32.
    /// </summary>
    public class M2C_TEAM_CREATE_TEAM : IPBData 
    {

        #region IPBData 成员
 
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public  M2C_TEAM_CREATE_TEAM ()
        {
        }
 
        static CPBMessageInfo gs_PBMsgInfo;
    
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo ()
        {
           if(gs_PBMsgInfo == null)
           {
              gs_PBMsgInfo = new CPBMessageInfo();
              gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TEAM_CREATE_TEAM);
              gs_PBMsgInfo.strPkgName = "PackTeam";
              gs_PBMsgInfo.strMsgName = "M2C_TEAM_CREATE_TEAM";
              CPBFieldInfo fldInfo;
              
              // Field numbers come from the descriptor: child_game_type_id is 1 and id is 2, even
              // though the properties below are declared in the opposite order.
              fldInfo = new CPBFieldInfo(1, "child_game_type_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
              gs_PBMsgInfo.AddFldInfo(fldInfo);
              fldInfo = new CPBFieldInfo(2, "id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
              gs_PBMsgInfo.AddFldInfo(fldInfo);
              gs_PBMsgInfo.AddFldInfoFinished();
           }
    
           return gs_PBMsgInfo;
        }
        #endregion
        /// <summary>
        /// As with every uint property in this file, the (uint) cast on an empty uint? throws
        /// InvalidOperationException, so id must be assigned before it is read.
        /// </summary>
        private uint? _id;
        public uint id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (uint)_id; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _id = value; }
        }
        private uint? _child_game_type_id;
        public uint child_game_type_id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (uint)_child_game_type_id; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _child_game_type_id = value; }
        }

    }

    /// <summary>
    /// The largest message here, with four fields numbered 1 to 4 in the order they are added. The
    /// two uint32 fields come first, then the string and the bool.
    /// </summary>
    public class C2M_TEAM_JOIN_TEAM : IPBData 
    {

        #region IPBData 成员
 
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public  C2M_TEAM_JOIN_TEAM ()
        {
        }
 
        static CPBMessageInfo gs_PBMsgInfo;
    
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo ()
        {
           if(gs_PBMsgInfo == null)
           {
              gs_PBMsgInfo = new CPBMessageInfo();
              gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TEAM_JOIN_TEAM);
              gs_PBMsgInfo.strPkgName = "PackTeam";
              gs_PBMsgInfo.strMsgName = "C2M_TEAM_JOIN_TEAM";
              CPBFieldInfo fldInfo;
              
              // In this message id is field 1 and child_game_type_id is field 2, the reverse of
              // the numbering in M2C_TEAM_CREATE_TEAM.
              fldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
              gs_PBMsgInfo.AddFldInfo(fldInfo);
              fldInfo = new CPBFieldInfo(2, "child_game_type_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
              gs_PBMsgInfo.AddFldInfo(fldInfo);
              // code and is_friend both have their second flag set to true, while the two uint32
              // fields before them have it set to false.
              fldInfo = new CPBFieldInfo(3, "code", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
              gs_PBMsgInfo.AddFldInfo(fldInfo);
              // is_friend is registered with the CLR type bool and the wire type bool. The
              // property below exposes it as bool?.
              fldInfo = new CPBFieldInfo(4, "is_friend", false, true, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
              gs_PBMsgInfo.AddFldInfo(fldInfo);
              gs_PBMsgInfo.AddFldInfoFinished();
           }
    
           return gs_PBMsgInfo;
        }
        #endregion
        private uint? _id;
        public uint id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (uint)_id; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _id = value; }
        }
        private uint? _child_game_type_id;
        public uint child_game_type_id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (uint)_child_game_type_id; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _child_game_type_id = value; }
        }
        private string _code;
        public string code
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _code; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _code = value; }
        }
        /// <summary>
        /// is_friend is the only property here exposed as bool?. An unset value reads as null
        /// instead of throwing, so callers must handle three states: true, false and null.
        /// </summary>
        private bool? _is_friend;
        public bool? is_friend
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _is_friend; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _is_friend = value; }
        }

    }

    /// <summary>
    /// Carries only child_game_type_id, with no id, code or is_friend, so its descriptor has a
    /// single field, numbered 1.
    /// </summary>
    public class C2M_TEAM_JOIN_QUICK : IPBData 
    {

        #region IPBData 成员
 
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public  C2M_TEAM_JOIN_QUICK ()
        {
        }
 
        static CPBMessageInfo gs_PBMsgInfo;
    
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo ()
        {
           if(gs_PBMsgInfo == null)
           {
              gs_PBMsgInfo = new CPBMessageInfo();
              gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TEAM_JOIN_QUICK);
              gs_PBMsgInfo.strPkgName = "PackTeam";
              gs_PBMsgInfo.strMsgName = "C2M_TEAM_JOIN_QUICK";
              CPBFieldInfo fldInfo;
              
              fldInfo = new CPBFieldInfo(1, "child_game_type_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
              gs_PBMsgInfo.AddFldInfo(fldInfo);
              // AddFldInfoFinished comes after the last AddFldInfo, as it does in every message in
              // these files.
              gs_PBMsgInfo.AddFldInfoFinished();
           }
    
           return gs_PBMsgInfo;
        }
        #endregion
        /// <summary>
        /// Reading child_game_type_id before it is assigned throws InvalidOperationException, the
        /// same as in the other team messages.
        /// </summary>
        private uint? _child_game_type_id;
        public uint child_game_type_id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (uint)_child_game_type_id; }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _child_game_type_id = value; }
        }

    }
}
