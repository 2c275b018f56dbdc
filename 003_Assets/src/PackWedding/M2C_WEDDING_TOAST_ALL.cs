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

    public class M2C_WEDDING_TOAST_ALL : IPBData
    {
        static CPBMessageInfo	gs_PBMsgInfo = null;

        public M2C_WEDDING_TOAST_ALL()
        {
        }

        #region 属性访问器
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "M2C_WEDDING_TOAST_ALL";
                gs_PBMsgInfo.strPkgName = "PackWedding";

                CPBFieldInfo fi = null;
                fi = new CPBFieldInfo(1, "toast_index", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(2, "cid", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(3, "name", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(4, "toast_endtime", false, false, null, typeof(ulong), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(5, "prof", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(6, "gender", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                fi = new CPBFieldInfo(7, "head_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fi);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_WEDDING_TOAST_ALL);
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
		/// 属性名: "name"
        ///		属性描述: ""
		///		Required: False
		///		VarType: string
		///		Type: System.String
		///		DefauleValue: 
		///
        /// </summary>
		public string name { get { return _name; } set { _name = value; } }
		/// <summary>
		/// 属性名: "toast_endtime"
        ///		属性描述: ""
		///		Required: False
		///		VarType: ulong
		///		Type: System.UInt64
		///		DefauleValue: 
		///
        /// </summary>
		public ulong toast_endtime { get { return _toast_endtime.Value; } set { _toast_endtime = value; } }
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
		/// 属性名: "head_id"
        ///		属性描述: ""
		///		Required: False
		///		VarType: int
		///		Type: System.Int32
		///		DefauleValue: 
		///
        /// </summary>
		public int? head_id { get { return _head_id; } set { _head_id = value; } }
		#endregion


        #region 内部数据处理

        private uint?		_toast_index;
        private uint?		_cid;
        private string		_name;
        private ulong?		_toast_endtime;
        private uint?		_prof;
        private uint?		_gender;
        private int?		_head_id;
        #endregion
    }

    #endregion

    #region 服务列表

    #endregion

#pragma warning restore 1591
}
