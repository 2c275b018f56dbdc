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

    public class M2C_WEDDING_TOAST_2_SENDER : IPBData
    {
        static CPBMessageInfo	gs_PBMsgInfo = null;

        public M2C_WEDDING_TOAST_2_SENDER()
        {
        }

        #region 属性访问器
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "M2C_WEDDING_TOAST_2_SENDER";
                gs_PBMsgInfo.strPkgName = "PackWedding";

                CPBFieldInfo fi = null;
                fi = new CPBFieldInfo(1, "cid", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(2, "prof", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(3, "gender", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(4, "nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(5, "seq", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(6, "toast_index", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_WEDDING_TOAST_2_SENDER);
            }
            return gs_PBMsgInfo;
        }
		/// <summary>
		/// 属性名: "cid"
        ///		属性描述: ""
		///		Required: False
		///		VarType: uint
		///		Type: System.UInt32
		///		DefauleValue: 
		///
        /// </summary>
		public uint cid { get { return _cid.Value; } set { _cid = value; } }
		/// <summary>
		/// 属性名: "prof"
        ///		属性描述: ""
		///		Required: False
		///		VarType: uint
		///		Type: System.UInt32
		///		DefauleValue: 
		///
        /// </summary>
		public uint prof { get { return _prof.Value; } set { _prof = value; } }
		/// <summary>
		/// 属性名: "gender"
        ///		属性描述: ""
		///		Required: False
		///		VarType: uint
		///		Type: System.UInt32
		///		DefauleValue: 
		///
        /// </summary>
		public uint gender { get { return _gender.Value; } set { _gender = value; } }
		/// <summary>
		/// 属性名: "nick"
        ///		属性描述: ""
		///		Required: False
		///		VarType: string
		///		Type: System.String
		///		DefauleValue: 
		///
        /// </summary>
		public string nick { get { return _nick; } set { _nick = value; } }
		/// <summary>
		/// 属性名: "seq"
        ///		属性描述: ""
		///		Required: False
		///		VarType: uint
		///		Type: System.UInt32
		///		DefauleValue: 
		///
        /// </summary>
		public uint seq { get { return _seq.Value; } set { _seq = value; } }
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

        private uint?		_cid;
        private uint?		_prof;
        private uint?		_gender;
        private string		_nick;
        private uint?		_seq;
        private uint?		_toast_index;
        #endregion
    }

    #endregion

    #region 服务列表

    #endregion

#pragma warning restore 1591
}
