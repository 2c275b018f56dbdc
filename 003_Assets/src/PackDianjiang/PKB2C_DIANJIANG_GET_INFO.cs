/*
 * Defines the PKB server's reply to C2PKB_DIANJIANG_GET_INFO, which holds a repeated list of jiang
 * entries plus win, status, serial number and remaining silver. GetPBMsgInfo builds one cached
 * static descriptor. Registering all_players calls jiang.GetPBMsgInfo() first, so the nested jiang
 * descriptor, and through it the Appear descriptor, exists before this one is finished. The scalar
 * fields are stored as Nullable<int>. Only win is exposed to callers as Nullable<int>, while
 * status, serial_num and remain_silver unwrap with .Value and throw if they are absent. The player
 * list is held by reference.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using PackDianjiang;

namespace PackDianjiang
{
    //////////////////////////////////////////////////////////////////////////
    //
    // C2PKB_DIANJIANG_GET_INFO返回值
    //
    //////////////////////////////////////////////////////////////////////////

    public class PKB2C_DIANJIANG_GET_INFO : PBBase.IPBData
    {
        //////////////////////////////////////////////////////////////////////////
        //
        //定义
        //
        /*
        message PKB2C_DIANJIANG_GET_INFO
        {
	        repeated jiang all_players = 1;//玩家列表
	        optional int32 win = 2;//0为左方派系胜利，1为右方派系胜利
	        required int32 status = 3;//场次状态 0：下注状态 1：密室状态
	        optional int32 serial_num = 4;//场次流水号
	        optional int32 remain_silver = 5;//下一场次剩余银币
        }
        */

        //属性变量定义,不能直接访问
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Null until the setter assigns a list. The property returns that same list object, so
        /// changes made through it show in this message.
        /// </summary>
        System.Collections.Generic.List<jiang> _all_players;
        Nullable<int> _win;
        Nullable<int> _status;
        Nullable<int> _serial_num;
        Nullable<int> _remain_silver;

        //////////////////////////////////////////////////////////////////////////
        //
        //构造函数
        //
        public PKB2C_DIANJIANG_GET_INFO()
        {
        }

        //////////////////////////////////////////////////////////////////////////
        //
        //PBMsgInfo类定义
        //
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Built lazily once, after which every call returns the cached descriptor.
            if (gs_PBMsgInfo == null ){
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_DIANJIANG_GET_INFO);
            gs_PBMsgInfo.strMsgName = "PKB2C_DIANJIANG_GET_INFO";
            gs_PBMsgInfo.strPkgName = "PackDianjiang";

            PBBase.CPBFieldInfo fi;
            // This is the nested repeated field. Its descriptor comes from jiang.GetPBMsgInfo(),
            // and its declared type is List<jiang>.
            fi = new PBBase.CPBFieldInfo(1, "all_players", true, true, jiang.GetPBMsgInfo(), typeof(System.Collections.Generic.List<jiang>), 21, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);

            // win is registered with typeof(int) and with its second flag set to true, as
            // all_players is, unlike the other scalar fields.
            fi = new PBBase.CPBFieldInfo(2, "win", false, true, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);

            fi = new PBBase.CPBFieldInfo(3, "status", false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);

            fi = new PBBase.CPBFieldInfo(4, "serial_num", false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);

            fi = new PBBase.CPBFieldInfo(5, "remain_silver", false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);

            gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        //////////////////////////////////////////////////////////////////////////
        //
        //属性定义
        //

        //属性all_players
        public System.Collections.Generic.List<jiang> all_players
        {
            set { this._all_players = value; }
            get { return this._all_players; }
        }

        //属性win
        public Nullable<int> win
        {
            // The value is returned without unwrapping. A reply that carries no win therefore
            // reads as null instead of throwing.
            set { this._win = value; }
            get { return this._win; }
        }

        //属性status
        public int status
        {
            set { this._status = value; }
            get { return this._status.Value; }
        }

        //属性serial_num
        public int serial_num
        {
            set { this._serial_num = value; }
            // serial_num and remain_silver are optional in the schema but still unwrap with
            // .Value, so absent values throw InvalidOperationException.
            get { return this._serial_num.Value; }
        }

        //属性remain_silver
        public int remain_silver
        {
            set { this._remain_silver = value; }
            get { return this._remain_silver.Value; }
        }
    }
}
