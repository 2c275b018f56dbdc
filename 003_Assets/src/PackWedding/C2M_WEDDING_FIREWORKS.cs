/*
 * Defines the PackWedding message C2M_WEDDING_FIREWORKS, a data object that carries three optional
 * unsigned integers. A shared descriptor maps each property to a numbered protobuf field.
 * GetPBMsgInfo builds that descriptor on its first call and returns the same instance on every
 * later call. The properties only read and write nullable backing fields, so a value that was
 * never set stays null.
 */
using System;
using PBBase;

namespace PackWedding
{
#pragma warning disable 1591

    #region Enums

    #endregion

    #region 引用数据结构

    #endregion

    #region 消息结构定义

    public class C2M_WEDDING_FIREWORKS : IPBData
    {
        /// <summary>
        /// Cached descriptor shared by all instances; it is null until GetPBMsgInfo first runs.
        /// </summary>
        static CPBMessageInfo	gs_PBMsgInfo = null;

        public C2M_WEDDING_FIREWORKS()
        {
        }

        #region 属性访问器
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Lazy build: later calls skip this block and return the cached object, so the fields
            // are registered only once.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2M_WEDDING_FIREWORKS";
                gs_PBMsgInfo.strPkgName = "PackWedding";

                CPBFieldInfo fi = null;
                // Field numbers 1 to 3 are the protobuf tags. Each entry names the property it
                // binds to and declares it as a 32-bit unsigned value.
                fi = new CPBFieldInfo(1, "itemid", false, true, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(2, "itemnum", false, true, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(3, "goldnum", false, true, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                // Closes the field list; it is called after all three AddFldInfo calls.
                gs_PBMsgInfo.AddFldInfoFinished();
                // Records this class as the type to create for this message name.
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_WEDDING_FIREWORKS);
            }
            return gs_PBMsgInfo;
        }
		/// <summary>
		/// 属性名: "itemid"
        ///		属性描述: ""
		///		Required: False
		///		VarType: uint
		///		Type: System.UInt32
		///		DefauleValue: 
		///
        /// </summary>
		public System.UInt32? itemid { get { return _itemid; } set { _itemid = value; } }
		/// <summary>
		/// 属性名: "itemnum"
        ///		属性描述: ""
		///		Required: False
		///		VarType: uint
		///		Type: System.UInt32
		///		DefauleValue: 
		///
        /// </summary>
		public System.UInt32? itemnum { get { return _itemnum; } set { _itemnum = value; } }
		/// <summary>
		/// 属性名: "goldnum"
        ///		属性描述: ""
		///		Required: False
		///		VarType: uint
		///		Type: System.UInt32
		///		DefauleValue: 
		///
        /// </summary>
		public System.UInt32? goldnum { get { return _goldnum; } set { _goldnum = value; } }
		#endregion


        #region 内部数据处理

        /// <summary>
        /// Nullable, so a field that was never set stays null and can be told apart from an
        /// explicit 0.
        /// </summary>
        private System.UInt32?		_itemid;
        private System.UInt32?		_itemnum;
        private System.UInt32?		_goldnum;
        #endregion
    }

    #endregion

    #region 服务列表

    #endregion

#pragma warning restore 1591
}
