/*
 * Declares two message classes in the "mission" package. The first carries one uint id. The second
 * carries a uint is_self, a team_detail_info and two optional uint values. Each class lazily
 * builds its own CPBMessageInfo, keeps it in a static field, adds fields in tag order and calls
 * AddFldInfoFinished after the last one. The second class calls team_detail_info.GetPBMsgInfo
 * while its table is being built, so that nested table is created first. Fields registered with
 * the fourth flag true are exposed as nullable or reference properties. The others are read
 * through .Value getters, which throw when the value is unset.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackTeam
{
    public class C2PKB_TEAM_GET_CH_TEAM : IPBData
    {
        /// <summary>
        /// Null until the first GetPBMsgInfo call. After that it is shared by every instance of
        /// this class.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2PKB_TEAM_GET_CH_TEAM()
        {
            #region INIT_DEFAULT_VALUE
			#endregion INIT_DEFAULT_VALUE
		
            #region INIT_VALUE

			#endregion INIT_VALUE
        }
        #region PRIVATE_MEMBER_VAR
        private uint? _id;
        #endregion PRIVATE_MEMBER_VAR


        #region PUBLIC_MEMBER_FUNCTION

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo = null;
            // Returns the cached descriptor, so only the first call reaches the building steps
            // below.
            if (C2PKB_TEAM_GET_CH_TEAM.gs_PBMsgInfo != null)
            {
                return C2PKB_TEAM_GET_CH_TEAM.gs_PBMsgInfo;
            }
            // The static field is assigned before any field is added, and the fields are then
            // appended to that same object.
            C2PKB_TEAM_GET_CH_TEAM.gs_PBMsgInfo = new CPBMessageInfo();
            C2PKB_TEAM_GET_CH_TEAM.gs_PBMsgInfo.strPkgName = "mission";
            C2PKB_TEAM_GET_CH_TEAM.gs_PBMsgInfo.strMsgName = "C2PKB_TEAM_GET_CH_TEAM";
            C2PKB_TEAM_GET_CH_TEAM.gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_TEAM_GET_CH_TEAM);
            // Tag 1 is a uint32 with both flags false, and the matching property reads through
            // .Value.
            fieldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
            C2PKB_TEAM_GET_CH_TEAM.gs_PBMsgInfo.AddFldInfo(fieldInfo);
            C2PKB_TEAM_GET_CH_TEAM.gs_PBMsgInfo.AddFldInfoFinished();
            return C2PKB_TEAM_GET_CH_TEAM.gs_PBMsgInfo;
        }

        #endregion PUBLIC_MEMBER_FUNCTION

        #region PUBLIC_MEMBER_PROPERTY
        public uint id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if id was never set, because the constructor
                // leaves _id null.
                return this._id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._id = value;
            }
        }

        #endregion PUBLIC_MEMBER_PROPERTY
    }

    /// <summary>
    /// Carries four fields tagged 1 to 4. The uint fields with tags 3 and 4 keep their nullability
    /// in the public properties, so callers can tell an absent value from zero.
    /// </summary>
    public class PKB2C_TEAM_GET_CH_TEAM : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKB2C_TEAM_GET_CH_TEAM()
        {
            #region INIT_DEFAULT_VALUE
			#endregion INIT_DEFAULT_VALUE
		
            #region INIT_VALUE

			#endregion INIT_VALUE
        }
        #region PRIVATE_MEMBER_VAR
        private uint? _is_self;
        private team_detail_info _team;
        private uint? _child_game_type_id;
        private uint? _can_reconnect_time_end;
        #endregion PRIVATE_MEMBER_VAR

        #region PUBLIC_MEMBER_FUNCTION

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo = null;
            // Same caching as the other class: the table is built once and then reused for every
            // later call.
            if (PKB2C_TEAM_GET_CH_TEAM.gs_PBMsgInfo != null)
            {
                return PKB2C_TEAM_GET_CH_TEAM.gs_PBMsgInfo;
            }
            PKB2C_TEAM_GET_CH_TEAM.gs_PBMsgInfo = new CPBMessageInfo();
            PKB2C_TEAM_GET_CH_TEAM.gs_PBMsgInfo.strPkgName = "mission";
            PKB2C_TEAM_GET_CH_TEAM.gs_PBMsgInfo.strMsgName = "PKB2C_TEAM_GET_CH_TEAM";
            PKB2C_TEAM_GET_CH_TEAM.gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_TEAM_GET_CH_TEAM);
            // The names for tags 1, 2 and 4 are produced by calls with integer arguments instead
            // of being written as literals. The descriptor stores whatever strings those calls
            // return.
            fieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16188), false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
            PKB2C_TEAM_GET_CH_TEAM.gs_PBMsgInfo.AddFldInfo(fieldInfo);
            // Tag 2 is a single nested message, not a list, because the third flag is false. Its
            // descriptor is fetched or built from team_detail_info before it is registered here.
            fieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16194), false, true, team_detail_info.GetPBMsgInfo(), typeof(team_detail_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            PKB2C_TEAM_GET_CH_TEAM.gs_PBMsgInfo.AddFldInfo(fieldInfo);
            // Tag 3 has the fourth flag true, and its property is uint?, so an unset value reads
            // as null instead of throwing.
            fieldInfo = new CPBFieldInfo(3, "child_game_type_id", false, true, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
            PKB2C_TEAM_GET_CH_TEAM.gs_PBMsgInfo.AddFldInfo(fieldInfo);
            fieldInfo = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16190), false, true, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
            PKB2C_TEAM_GET_CH_TEAM.gs_PBMsgInfo.AddFldInfo(fieldInfo);
            PKB2C_TEAM_GET_CH_TEAM.gs_PBMsgInfo.AddFldInfoFinished();
            return PKB2C_TEAM_GET_CH_TEAM.gs_PBMsgInfo;
        }

        #endregion PUBLIC_MEMBER_FUNCTION

        #region PUBLIC_MEMBER_PROPERTY
        public uint is_self
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // is_self was registered with both flags false, and its getter uses .Value, so
                // reading it before it is assigned throws InvalidOperationException.
                return this._is_self.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._is_self = value;
            }
        }

        public team_detail_info team
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This is a reference type, so it returns null until assigned; the class creates
                // no default team_detail_info.
                return this._team;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._team = value;
            }
        }

        public uint? child_game_type_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._child_game_type_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._child_game_type_id = value;
            }
        }

        /// <summary>
        /// Unlike is_self, this returns the raw nullable, so callers must check HasValue or compare
        /// with null before using the number.
        /// </summary>
        public uint? can_reconnect_time_end
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._can_reconnect_time_end;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._can_reconnect_time_end = value;
            }
        }

        #endregion PUBLIC_MEMBER_PROPERTY

    }
}
