/*
 * Defines two protobuf messages for the goddess party: an empty client request and a server
 * preview carrying open_time and scene_id as int32 fields. Each class builds its CPBMessageInfo on
 * the first call to GetPBMsgInfo, caches it in a static field, and calls AddFldInfoFinished once
 * its fields have been added.
 */
using System;
using PBBase;

//协议名: PackGoddessParty
//描    述: 女神来了

namespace PackGoddessParty
{
	//客户端请求女神来了数据
	public class C2PKB_GODDESS_PARTY_GET:IPBData
	{
		//获取这一个协议的信息
		private static CPBMessageInfo gs_PBMsgInfo;
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGoddessParty";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_GODDESS_PARTY_GET);
				gs_PBMsgInfo.strMsgName = "C2PKB_GODDESS_PARTY_GET";
				// The request has no fields, so the descriptor is finished right after its names
				// are set.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		//消息定义
		#region protobuf 成员定义
		//构造
		public C2PKB_GODDESS_PARTY_GET(){}
		#endregion
	}

	//服务器推送女神来了的预告
	public class PKB2C_GODDESS_PARTY_PRE:IPBData
	{
		//获取这一个协议的信息
		private static CPBMessageInfo gs_PBMsgInfo;
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGoddessParty";
				gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_GODDESS_PARTY_PRE);
				gs_PBMsgInfo.strMsgName = "PKB2C_GODDESS_PARTY_PRE";
				// open_time is field 1 and scene_id is field 2, and both are plain int32 values
				// with no nested descriptor.
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "open_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "scene_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		//消息定义
		#region protobuf 成员定义
		private Nullable<int> _open_time;
		private Nullable<int> _scene_id;

		//构造
		public PKB2C_GODDESS_PARTY_PRE(){}

		/// <summary>
		/// Both getters read Nullable.Value, so reading open_time or scene_id before it has been
		/// assigned throws InvalidOperationException.
		/// </summary>
		public int open_time
		{
			get{ return _open_time.Value;}
			set{ _open_time = new Nullable<int>(value);}
		}
		public int scene_id
		{
			get{ return _scene_id.Value;}
			set{ _scene_id = new Nullable<int>(value);}
		}
		#endregion
	}
}
