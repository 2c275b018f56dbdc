/*
 * Describes the ArenaPKLog message for the PBBase serializer. A descriptor is built on the first
 * call to GetPBMsgInfo and cached; it records the package name, message name and the type to
 * create, and lists four fields by tag, name and data type. The instance holds one value per
 * field, and three of the int fields start unset.
 */
using System;
namespace PackGlobalArena
{
    // C++定义ArenaPKLog
    public class ArenaPKLog : PBBase.IPBData
    {
        /// <summary>
        /// Cached descriptor; it stays null until GetPBMsgInfo first runs, and every later call
        /// returns this same instance.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGlobalArena";
                gs_PBMsgInfo.strMsgName = "ArenaPKLog";
                gs_PBMsgInfo.tpCreateMsg = typeof(ArenaPKLog);
                //[1] = nick
                PBBase.CPBFieldInfo fldinfo_nick = new PBBase.CPBFieldInfo(1,"nick",false,false,null,typeof(string),(int)PBBase.PBMSG_DATATYPE.PBDT_STRING,false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo_nick);
                //[2] = score
                PBBase.CPBFieldInfo fldinfo_score = new PBBase.CPBFieldInfo(2,"score",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo_score);
                //[3] = is_win
                PBBase.CPBFieldInfo fldinfo_is_win = new PBBase.CPBFieldInfo(3,"is_win",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo_is_win);
                //[4] = created
                PBBase.CPBFieldInfo fldinfo_created = new PBBase.CPBFieldInfo(4,"created",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo_created);
                // Marks the field list complete, and runs only after all four fields are added.
                gs_PBMsgInfo.AddFldInfoFinished();
                return gs_PBMsgInfo;
            }
            else
            {
                return gs_PBMsgInfo;
            }
        }
        #region 属性定义
        //nick string 字段的属性.
        private string _nick = null;
        public string nick
        {
            get { return _nick; }
            set { _nick = value; }
         }//score 字段的属性.
        private System.Nullable<int> _score = null;
        public int score
        {
            // Reading score before it is set throws InvalidOperationException, because _score is
            // still null; is_win and created behave the same way.
            get { return _score.Value; }
            set { _score = value;}
         }//is_win 字段的属性.
        private System.Nullable<int> _is_win = null;
        public int is_win
        {
            get { return _is_win.Value; }
            set { _is_win = value;}
         }//created 字段的属性.
        private System.Nullable<int> _created = null;
        public int created
        {
            get { return _created.Value; }
            set { _created = value;}
         }
        #endregion
        //构造函数
        public  ArenaPKLog()
        {
        }
    }
}
