/*
 * Declares two message classes whose values sit in private fields behind get/set properties, each
 * paired with a schema built on first use. Each class has a static GetPBMsgInfo that fills a
 * CPBMessageInfo with its message name, package and type. It then registers one CPBFieldInfo per
 * property, with field number, name, CLR type and PBBase data type, and caches the result in a
 * static field. The second class's repeated members field embeds team_member's schema, so building
 * that schema also builds or reuses the team_member one.
 */
using PBBase;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackBestTeam
{
    #region champion_member

    public class champion_member : IPBData
    {
        #region 属性和成员
        /// <summary>
        /// Cached schema for this class, null until the first GetPBMsgInfo call fills it; every
        /// later call hands back this same instance.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;

        //nick:string = 1 [default = ""]
        private string _nick = "";

        public string nick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _nick;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _nick = value;
            }
        }

        //fc:int = 2 [default = 0]
        private int? _fc = 0;

        public int fc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The setter takes a plain int, so only a null placed in the field by other means
                // reaches the 0 branch; callers always receive an int.
                return (_fc == null ? (int)0 : (int)_fc);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _fc = value;
            }
        }

        #endregion

        #region 构造函数

        [MethodImpl(MethodImplOptions.NoInlining)]
        public champion_member()
        {
        }

        #endregion

        #region 获得PB对象信息

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Once built, the schema is returned as is, so edits to the registrations below only
            // take effect in a process that has not yet called this method.
            if (gs_PBMsgInfo != null)
                return gs_PBMsgInfo;

            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "champion_member";
            gs_PBMsgInfo.strPkgName = "PackBestTeam";
            gs_PBMsgInfo.tpCreateMsg = typeof(champion_member);
            CPBFieldInfo kFldInfo;

            // The number and name passed here must match the property and the numbered comment
            // above its backing field; keep them in step when adding or renumbering fields.
            kFldInfo = new CPBFieldInfo(1, "nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(kFldInfo);

            kFldInfo = new CPBFieldInfo(2, "fc", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(kFldInfo);

            // Registration is closed after the last AddFldInfo, so any new field must be added
            // above this call.
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }
        #endregion
    }

    #endregion

    #region PKB2C_BEST_TEAM_SHOW_CHAMPION

    public class PKB2C_BEST_TEAM_SHOW_CHAMPION : IPBData
    {
        #region 属性和成员
        private static CPBMessageInfo gs_PBMsgInfo = null;

        //members:team_member = 1 [default = <ARRAY>]
        private List<team_member> _members = new List<team_member>();

        /// <summary>
        /// The setter stores the given list reference without copying it, so later changes to the
        /// caller's list show up in this message.
        /// </summary>
        public List<team_member> members
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _members;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _members = value;
            }
        }

        //title:string = 2 [default = ""]
        private string _title = "";

        public string title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _title;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _title = value;
            }
        }

        //level_key:int = 3 [default = 0]
        private int? _level_key = 0;

        public int level_key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (_level_key == null ? (int)0 : (int)_level_key);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _level_key = value;
            }
        }

        #endregion

        #region 构造函数

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKB2C_BEST_TEAM_SHOW_CHAMPION()
        {
        }

        #endregion

        #region 获得PB对象信息

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo != null)
                return gs_PBMsgInfo;

            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "PKB2C_BEST_TEAM_SHOW_CHAMPION";
            gs_PBMsgInfo.strPkgName = "PackBestTeam";
            gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_BEST_TEAM_SHOW_CHAMPION);
            CPBFieldInfo kFldInfo;

            // Unlike the scalar fields, this repeated message field passes true for both flags and
            // the element type's schema, and it uses PBDT_MESSAGE with List<team_member> as its
            // CLR type.
            kFldInfo = new CPBFieldInfo(1, "members", true, true, team_member.GetPBMsgInfo(), typeof(List<team_member>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(kFldInfo);

            kFldInfo = new CPBFieldInfo(2, "title", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(kFldInfo);

            kFldInfo = new CPBFieldInfo(3, "level_key", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(kFldInfo);

            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }

        #endregion
    }

    #endregion
}
