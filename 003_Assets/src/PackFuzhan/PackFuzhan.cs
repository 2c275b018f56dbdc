/*
 * Declares the message classes of the PackFuzhan package. Each one is a plain data holder
 * implementing IPBData, plus a static description of its own fields. Every class builds its
 * CPBMessageInfo lazily on the first GetPBMsgInfo call: it records its type, message name and
 * package name, adds one CPBFieldInfo per property in field-number order, and closes with
 * AddFldInfoFinished. A field that holds another message passes that message's GetPBMsgInfo
 * result, so building an outer description first builds the descriptions it nests. For example,
 * B2C_FUZHAN_VS_INFO_DETAIL pulls in vs_detail, which pulls in fuzhan_server and vs_detail_player.
 * Scalar properties sit on nullable backing fields and must be assigned before they are read.
 */
using System.Collections.Generic;
using PBBase;

#pragma warning disable 1591, 0612, 3021
#region Messages
namespace PackFuzhan
{
    /// <summary>
    /// Holds a list of fuzhan_vs_info entries as field 1 and has no scalar fields, so an instance
    /// can be read as soon as it is constructed.
    /// </summary>
    public class B2C_FUZHAN_VS_INFO : IPBData
    {
            
        /// <summary>
        /// Starts as an empty list rather than null so callers can add entries directly; the setter
        /// stores whatever list it is given, including null, and the getter then returns that
        /// value.
        /// </summary>
        private List<global::PackFuzhan.fuzhan_vs_info> _vs_infos = new List<global::PackFuzhan.fuzhan_vs_info>();
        public List<global::PackFuzhan.fuzhan_vs_info> vs_infos
        {
            get { return _vs_infos; }
            set { _vs_infos = value; }
        }
         
        #region Get PBMessage Information
        /// <summary>
        /// Shared by all instances of this class; it is filled by the first GetPBMsgInfo call that
        /// finds it null, and later calls return that same object.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(global::PackFuzhan.B2C_FUZHAN_VS_INFO);
                gs_PBMsgInfo.strMsgName = @"B2C_FUZHAN_VS_INFO";
                gs_PBMsgInfo.strPkgName = @"PackFuzhan";
                // Passes the element type's description from fuzhan_vs_info.GetPBMsgInfo together
                // with the List type, so building this description also builds fuzhan_vs_info's.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, @"vs_infos", true, true, global::PackFuzhan.fuzhan_vs_info.GetPBMsgInfo(), typeof(List<global::PackFuzhan.fuzhan_vs_info>), 21, false, false );
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Comes only after every AddFldInfo call; each class in this file follows this
                // add-then-finish order.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion              
        
    }
    
    /// <summary>
    /// One entry of the players1 and players2 lists in vs_detail: a nickname plus three integer
    /// values.
    /// </summary>
    public class vs_detail_player : IPBData
    {
            
        private string _nick;
        public string nick
        {
            get { return _nick ; }
            set { _nick = value; }
        }
            
        /// <summary>
        /// The backing field is nullable but the property is not, so reading fc before assigning it
        /// calls Value on an empty long? and throws InvalidOperationException; prof, score and
        /// every other int? property in this file behave the same way.
        /// </summary>
        private long? _fc;
        public long fc
        {
            get { return _fc.Value; }
            set { _fc = value; }
        }
            
        private int? _prof;
        public int prof
        {
            get { return _prof.Value; }
            set { _prof = value; }
        }
            
        private int? _score;
        public int score
        {
            get { return _score.Value; }
            set { _score = value; }
        }
         
        #region Get PBMessage Information
        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(global::PackFuzhan.vs_detail_player);
                gs_PBMsgInfo.strMsgName = @"vs_detail_player";
                gs_PBMsgInfo.strPkgName = @"PackFuzhan";
                // Fields are numbered 1 to 4 in property order; scalar fields pass null for the
                // nested description because they contain no message.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, @"nick", false, false, null, typeof(string), 20, false, false );
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, @"fc", false, false, null, typeof(long), 13, false, false );
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(3, @"prof", false, false, null, typeof(int), 12, false, false );
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(4, @"score", false, false, null, typeof(int), 12, false, false );
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion              
        
    }
    
    /// <summary>
    /// Combines an integer id, two fuzhan_server messages, an integer win_srv and two lists of
    /// vs_detail_player, mixing single nested messages with repeated ones.
    /// </summary>
    public class vs_detail : IPBData
    {
            
        private int? _id;
        public int id
        {
            get { return _id.Value; }
            set { _id = value; }
        }
            
        /// <summary>
        /// Unlike the list fields, server1 and server2 start as null and stay null until assigned.
        /// </summary>
        private global::PackFuzhan.fuzhan_server _server1;
        public global::PackFuzhan.fuzhan_server server1
        {
            get { return _server1 ; }
            set { _server1 = value; }
        }
            
        private global::PackFuzhan.fuzhan_server _server2;
        public global::PackFuzhan.fuzhan_server server2
        {
            get { return _server2 ; }
            set { _server2 = value; }
        }
            
        /// <summary>
        /// Throws InvalidOperationException if read before being set, just as id does.
        /// </summary>
        private int? _win_srv;
        public int win_srv
        {
            get { return _win_srv.Value; }
            set { _win_srv = value; }
        }
            
        /// <summary>
        /// Both player lists start empty, so a vs_detail built without players still exposes two
        /// empty lists rather than null.
        /// </summary>
        private List<global::PackFuzhan.vs_detail_player> _players1 = new List<global::PackFuzhan.vs_detail_player>();
        public List<global::PackFuzhan.vs_detail_player> players1
        {
            get { return _players1; }
            set { _players1 = value; }
        }
            
        private List<global::PackFuzhan.vs_detail_player> _players2 = new List<global::PackFuzhan.vs_detail_player>();
        public List<global::PackFuzhan.vs_detail_player> players2
        {
            get { return _players2; }
            set { _players2 = value; }
        }
         
        #region Get PBMessage Information
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Builds nested descriptions as it goes: fuzhan_server.GetPBMsgInfo is called for fields 2
        /// and 3, and vs_detail_player.GetPBMsgInfo for fields 5 and 6; the second call to
        /// vs_detail_player's method returns the object cached by the first.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(global::PackFuzhan.vs_detail);
                gs_PBMsgInfo.strMsgName = @"vs_detail";
                gs_PBMsgInfo.strPkgName = @"PackFuzhan";
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, @"id", false, false, null, typeof(int), 12, false, false );
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, @"server1", false, false, global::PackFuzhan.fuzhan_server.GetPBMsgInfo(), typeof(global::PackFuzhan.fuzhan_server), 21, false, false );
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(3, @"server2", false, true, global::PackFuzhan.fuzhan_server.GetPBMsgInfo(), typeof(global::PackFuzhan.fuzhan_server), 21, false, false );
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(4, @"win_srv", false, false, null, typeof(int), 12, false, false );
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(5, @"players1", true, true, global::PackFuzhan.vs_detail_player.GetPBMsgInfo(), typeof(List<global::PackFuzhan.vs_detail_player>), 21, false, false );
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(6, @"players2", true, true, global::PackFuzhan.vs_detail_player.GetPBMsgInfo(), typeof(List<global::PackFuzhan.vs_detail_player>), 21, false, false );
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion              
        
    }
    
    /// <summary>
    /// Carries only fuzhan_id and fuzhan_lv; both must be set before either property is read, or
    /// the getter throws.
    /// </summary>
    public class C2B_FUZHAN_VS_INFO_DETAIL : IPBData
    {
            
        private int? _fuzhan_id;
        public int fuzhan_id
        {
            get { return _fuzhan_id.Value; }
            set { _fuzhan_id = value; }
        }
            
        private int? _fuzhan_lv;
        public int fuzhan_lv
        {
            get { return _fuzhan_lv.Value; }
            set { _fuzhan_lv = value; }
        }
         
        #region Get PBMessage Information
        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(global::PackFuzhan.C2B_FUZHAN_VS_INFO_DETAIL);
                gs_PBMsgInfo.strMsgName = @"C2B_FUZHAN_VS_INFO_DETAIL";
                gs_PBMsgInfo.strPkgName = @"PackFuzhan";
                // Both fields are plain ints numbered 1 and 2; B2C_FUZHAN_VS_INFO_DETAIL uses the
                // same numbers and names for its first two fields.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, @"fuzhan_id", false, false, null, typeof(int), 12, false, false );
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, @"fuzhan_lv", false, false, null, typeof(int), 12, false, false );
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion              
        
    }
    
    /// <summary>
    /// Repeats the two integers of C2B_FUZHAN_VS_INFO_DETAIL under the same field numbers and adds
    /// a vs_detail as field 3.
    /// </summary>
    public class B2C_FUZHAN_VS_INFO_DETAIL : IPBData
    {
            
        private int? _fuzhan_id;
        public int fuzhan_id
        {
            get { return _fuzhan_id.Value; }
            set { _fuzhan_id = value; }
        }
            
        private int? _fuzhan_lv;
        public int fuzhan_lv
        {
            get { return _fuzhan_lv.Value; }
            set { _fuzhan_lv = value; }
        }
            
        /// <summary>
        /// Null until assigned; nothing in this class creates a vs_detail on its own.
        /// </summary>
        private global::PackFuzhan.vs_detail _detail;
        public global::PackFuzhan.vs_detail detail
        {
            get { return _detail ; }
            set { _detail = value; }
        }
         
        #region Get PBMessage Information
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// The first call here builds a chain of descriptions: vs_detail.GetPBMsgInfo in turn
        /// builds fuzhan_server's and vs_detail_player's, so this one call can initialise all of
        /// them.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(global::PackFuzhan.B2C_FUZHAN_VS_INFO_DETAIL);
                gs_PBMsgInfo.strMsgName = @"B2C_FUZHAN_VS_INFO_DETAIL";
                gs_PBMsgInfo.strPkgName = @"PackFuzhan";
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, @"fuzhan_id", false, false, null, typeof(int), 12, false, false );
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, @"fuzhan_lv", false, false, null, typeof(int), 12, false, false );
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // detail is a single nested message, so it passes the plain vs_detail type with
                // vs_detail's description, unlike the List types passed for the repeated fields
                // above.
                fldInfo = new CPBFieldInfo(3, @"detail", false, false, global::PackFuzhan.vs_detail.GetPBMsgInfo(), typeof(global::PackFuzhan.vs_detail), 21, false, false );
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion              
        
    }
    
}
#endregion
#pragma warning restore 1591, 0612, 3021
