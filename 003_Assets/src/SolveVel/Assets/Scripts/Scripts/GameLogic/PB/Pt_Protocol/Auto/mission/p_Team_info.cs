/*
 * Defines a message in the "mission" package that holds a uint child_game_type_id and a list of
 * team_base_info entries. It also builds the field table (tag, name, CLR type and PBBase data type
 * for each field) that describes the message. GetPBMsgInfo builds a single CPBMessageInfo on its
 * first call, keeps it in a static field and returns that same object on every later call. The
 * nested team_base_info descriptor is fetched or built before the list field refers to it. The
 * properties read and write private backing fields that start unset.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackTeam
{
    public class PKB2C_TEAM_GET_TEAM_LIST : IPBData
    {
        /// <summary>
        /// Shared by all instances of the class. It stays null until the first GetPBMsgInfo call
        /// fills it.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKB2C_TEAM_GET_TEAM_LIST()
        {
            #region INIT_DEFAULT_VALUE

			#endregion INIT_DEFAULT_VALUE
		
            #region INIT_VALUE

			#endregion INIT_VALUE
        }
        #region PRIVATE_MEMBER_VAR
        private uint? _child_game_type_id;
        /// <summary>
        /// Starts as null, not as an empty list, so any code reading team_list must handle null
        /// when no list was assigned.
        /// </summary>
        private List<team_base_info> _team_list = null;
        #endregion PRIVATE_MEMBER_VAR


        #region PUBLIC_MEMBER_FUNCTION

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo = null;
            // Only the first call gets past this check. Every later call returns the descriptor
            // that already exists, without adding its fields again.
            if (PKB2C_TEAM_GET_TEAM_LIST.gs_PBMsgInfo != null)
            {
                return PKB2C_TEAM_GET_TEAM_LIST.gs_PBMsgInfo;
            }
            PKB2C_TEAM_GET_TEAM_LIST.gs_PBMsgInfo = new CPBMessageInfo();
            PKB2C_TEAM_GET_TEAM_LIST.gs_PBMsgInfo.strPkgName = "mission";
            PKB2C_TEAM_GET_TEAM_LIST.gs_PBMsgInfo.strMsgName = "PKB2C_TEAM_GET_TEAM_LIST";
            PKB2C_TEAM_GET_TEAM_LIST.gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_TEAM_GET_TEAM_LIST);
            // Tag 1 is a uint32 with both leading flags false. Its property reads through .Value,
            // so it throws if the value was never set.
            fieldInfo = new CPBFieldInfo(1, "child_game_type_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
            PKB2C_TEAM_GET_TEAM_LIST.gs_PBMsgInfo.AddFldInfo(fieldInfo);
            // The third and fourth flags are both true here, which marks this field as a list of
            // nested messages. team_base_info.GetPBMsgInfo() runs first, so the element descriptor
            // exists and is cached before this field is registered.
            fieldInfo = new CPBFieldInfo(2, "team_list", true, true, team_base_info.GetPBMsgInfo(), typeof(List<team_base_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            PKB2C_TEAM_GET_TEAM_LIST.gs_PBMsgInfo.AddFldInfo(fieldInfo);
            PKB2C_TEAM_GET_TEAM_LIST.gs_PBMsgInfo.AddFldInfoFinished();
            return PKB2C_TEAM_GET_TEAM_LIST.gs_PBMsgInfo;
        }

        #endregion PUBLIC_MEMBER_FUNCTION

        #region PUBLIC_MEMBER_PROPERTY
        public uint child_game_type_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Nullable<uint>.Value throws InvalidOperationException when nothing was assigned.
                // The constructor assigns nothing, so this getter fails until the setter has run.
                return this._child_game_type_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._child_game_type_id = value;
            }
        }

        public List<team_base_info> team_list
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._team_list;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._team_list = value;
            }
        }

        #endregion PUBLIC_MEMBER_PROPERTY

    }
}
