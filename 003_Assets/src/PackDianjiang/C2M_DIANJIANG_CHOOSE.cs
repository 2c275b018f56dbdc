/*
 * Defines the client-to-GS wager message, which carries an amount of silver and a chosen faction
 * as int32 fields tagged 1 and 2. GetPBMsgInfo builds one static descriptor on its first call. It
 * records the type, message name and package, then registers each field in tag order, and it
 * returns that cached object on every later call. The public int properties wrap private
 * Nullable<int> fields, so reading a property fails until its setter has run.
 */
using UnityEngine;
using System;
namespace PackDianjiang
{
    //////////////////////////////////////////////////////////////////////////
    //
    // 客户端->GS
    //  下注派系
    //////////////////////////////////////////////////////////////////////////

    public class C2M_DIANJIANG_CHOOSE : PBBase.IPBData
    {
        //////////////////////////////////////////////////////////////////////////
        //
        //定义
        //
        /*
        message C2M_DIANJIANG_CHOOSE
        {
	        required int32 silver = 1;//选择支持的银币
	        required int32 zhenying = 2;//选择支持的派系
        }
        */

        //属性变量定义,不能直接访问
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Stays null until the silver setter runs. The getter unwraps it with .Value, so reading
        /// silver before any assignment throws InvalidOperationException.
        /// </summary>
        Nullable<int> _silver;
        Nullable<int> _zhenying;

        //////////////////////////////////////////////////////////////////////////
        //
        //构造函数
        //
        public C2M_DIANJIANG_CHOOSE()
        {
        }

        //////////////////////////////////////////////////////////////////////////
        //
        //PBMsgInfo类定义
        //
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built only while the cache is empty, so later calls and every
            // message instance share one descriptor object.
            if (gs_PBMsgInfo == null ){
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.tpCreateMsg = typeof(C2M_DIANJIANG_CHOOSE);
            gs_PBMsgInfo.strMsgName = "C2M_DIANJIANG_CHOOSE";
            gs_PBMsgInfo.strPkgName = "PackDianjiang";

            PBBase.CPBFieldInfo fi;
            fi = new PBBase.CPBFieldInfo(1, "silver", false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);

            fi = new PBBase.CPBFieldInfo(2, "zhenying", false, false, null, typeof(System.Int32), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);

            // Called only after both fields have been added, which closes registration for this
            // message.
            gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        //////////////////////////////////////////////////////////////////////////
        //
        //属性定义
        //

        //属性silver
        public int silver
        {
            set { this._silver = value; }
            get { return this._silver.Value; }
        }

        //属性zhenying
        public int zhenying
        {
            set { this._zhenying = value; }
            get { return this._zhenying.Value; }
        }
    }
}
