/*
 * Defines the PackWedding message C2M_WEDDING_TOAST_BACK with a single unsigned field,
 * toast_index, registered as protobuf field 1. GetPBMsgInfo builds the descriptor lazily and
 * caches it. Unlike the fireworks message, the property exposes a plain uint over a nullable
 * backing field.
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

    public class C2M_WEDDING_TOAST_BACK : IPBData
    {
        static CPBMessageInfo	gs_PBMsgInfo = null;

        public C2M_WEDDING_TOAST_BACK()
        {
        }

        #region 属性访问器
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2M_WEDDING_TOAST_BACK";
                gs_PBMsgInfo.strPkgName = "PackWedding";

                CPBFieldInfo fi = null;
                // The fourth argument here is false, while the three fireworks fields pass true in
                // the same position.
                fi = new CPBFieldInfo(1, "toast_index", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_WEDDING_TOAST_BACK);
            }
            return gs_PBMsgInfo;
        }
		/// <summary>
		/// 属性名: "toast_index"
        ///		属性描述: ""
		///		Required: False
		///		VarType: uint
		///		Type: System.UInt32
		///		DefauleValue: 
		///
        /// </summary>
		public uint toast_index { get { return _toast_index.Value; } set { _toast_index = value; } }
		#endregion


        #region 内部数据处理

        /// <summary>
        /// Stays null until the setter first runs.
        /// </summary>
        private uint?		_toast_index;
        #endregion
    }

    #endregion

    #region 服务列表

    #endregion

#pragma warning restore 1591
}
