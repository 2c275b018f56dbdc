/*
 * Defines a request message that carries a role key and an optional session serial number, along
 * with a shared description of the message's type, name, package and fields. GetPBMsgInfo builds
 * that description on its first call and returns the same cached object to every later caller.
 * Instances hold the field values through plain properties.
 */
using UnityEngine;
using System;
namespace PackDianjiang
{
    //////////////////////////////////////////////////////////////////////////
    //
    // 客户端->PKB服务器
    //  点将请求场次信息
    //////////////////////////////////////////////////////////////////////////

    public class C2PKB_DIANJIANG_GET_INFO : PBBase.IPBData
    {
        //////////////////////////////////////////////////////////////////////////
        //
        //定义
        //
        /*
        message C2PKB_DIANJIANG_GET_INFO
        {
	        required string unique_key = 1;//角色唯一标识（自己）
	        optional int32 serial_num = 2;//指定场次流水号
        }
        */

        //属性变量定义,不能直接访问
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Backing store for unique_key; it stays null until the property is set.
        /// </summary>
        string _unique_key;
        /// <summary>
        /// Nullable, so an unset serial number (null) stays distinct from an explicit 0.
        /// </summary>
        Nullable<int> _serial_num;

        //////////////////////////////////////////////////////////////////////////
        //
        //构造函数
        //
        public C2PKB_DIANJIANG_GET_INFO()
        {
        }

        //////////////////////////////////////////////////////////////////////////
        //
        //PBMsgInfo类定义
        //
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds the description; later calls go straight to the return.
            if (gs_PBMsgInfo == null ){
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_DIANJIANG_GET_INFO);
            gs_PBMsgInfo.strMsgName = "C2PKB_DIANJIANG_GET_INFO";
            gs_PBMsgInfo.strPkgName = "PackDianjiang";

            PBBase.CPBFieldInfo fi;
            // Field numbers 1 and 2 match the tags in the message definition above.
            fi = new PBBase.CPBFieldInfo(1, "unique_key", false, false, null, typeof(string), 20, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);

            fi = new PBBase.CPBFieldInfo(2, "serial_num", false, true, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);

            // Called only after both fields have been added, which closes the field list.
            gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        //////////////////////////////////////////////////////////////////////////
        //
        //属性定义
        //

        //属性unique_key
        public string unique_key
        {
            set { this._unique_key = value; }
            get { return this._unique_key; }
        }

        //属性serial_num
        public Nullable<int> serial_num
        {
            set { this._serial_num = value; }
            get { return this._serial_num; }
        }
    }
}
