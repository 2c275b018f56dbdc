/*
 * Defines two message types. ChSceneBuffer is one entry with id, cid, a count and two 64-bit time
 * values. M2C_SCENE_BUFFER_GET carries a list of these entries plus two shared 64-bit time values.
 * Each class builds its static message info on the first GetPBMsgInfo call and caches it. Building
 * the outer info calls ChSceneBuffer.GetPBMsgInfo first, so the entry description exists before
 * the list field that refers to it is registered. Nullable backing fields keep unset values
 * distinct from zero.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackSceneBuffer
{
	public class ChSceneBuffer : IPBData
	{

		//PBData的C#部分
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// id and cid are exposed as plain ints that must be set before they are read. num,
		/// cd_expire and cd_stime are exposed as nullable values and can be left empty.
		/// </summary>
		private System.Int32? _id;
		private System.Int32? _cid;
		private System.Int32? _num;
		private System.Int64? _cd_expire;
		private System.Int64? _cd_stime;
		public ChSceneBuffer() { }
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "ChSceneBuffer";
				gs_PBMsgInfo.strPkgName = "PackSceneBuffer";

				PBBase.CPBFieldInfo stFldListAdd;

				stFldListAdd = new PBBase.CPBFieldInfo(1, "id", false, false,null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFldListAdd);

				stFldListAdd = new PBBase.CPBFieldInfo(2, "cid", false, false,null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFldListAdd);

				// num, cd_expire and cd_stime pass true as the fourth argument, and these are the
				// same three fields whose properties are nullable.
				stFldListAdd = new PBBase.CPBFieldInfo(3, "num", false, true,null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stFldListAdd);

				stFldListAdd = new PBBase.CPBFieldInfo(4, "cd_expire", false, true,null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
				gs_PBMsgInfo.AddFldInfo(stFldListAdd);

				stFldListAdd = new PBBase.CPBFieldInfo(5, "cd_stime", false, true,null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
				gs_PBMsgInfo.AddFldInfo(stFldListAdd);

				gs_PBMsgInfo.tpCreateMsg = typeof(ChSceneBuffer);

				gs_PBMsgInfo.AddFldInfoFinished();

			}
			return gs_PBMsgInfo;
		}

		/// <summary>
		/// The getter calls Value on the backing field, so reading it before it is assigned throws
		/// InvalidOperationException.
		/// </summary>
		public System.Int32 id
		{
			get
			{
				return _id.Value;
			}
			set
			{
				_id = value;
			}
		}
		public System.Int32 cid
		{
			get
			{
				return _cid.Value;
			}
			set
			{
				_cid = value;
			}
		}
		public System.Int32? num
		{
			get
			{
				return _num;
			}
			set
			{
				_num = value;
			}
		}
		public System.Int64? cd_expire
		{
			get
			{
				return _cd_expire;
			}
			set
			{
				_cd_expire = value;
			}
		}
		public System.Int64? cd_stime
		{
			get
			{
				return _cd_stime;
			}
			set
			{
				_cd_stime = value;
			}
		}
	}
	
	public class M2C_SCENE_BUFFER_GET : IPBData
	{

		//PBData的C#部分
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// The constructor is empty, so this list reference stays null until something assigns it.
		/// </summary>
		private System.Collections.Generic.List<ChSceneBuffer> _buffers;
		private System.Int64? _cd_expire_comm;
		private System.Int64? _cd_stime_comm;
		public M2C_SCENE_BUFFER_GET() { }
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "M2C_SCENE_BUFFER_GET";
				gs_PBMsgInfo.strPkgName = "PackSceneBuffer";

				PBBase.CPBFieldInfo stFldListAdd;

				// The list field uses PBDT_MESSAGE with the entry's own info and both leading
				// flags set to true. It is the only field in this message that is given nested
				// message info.
				stFldListAdd = new PBBase.CPBFieldInfo(1, "buffers", true, true,ChSceneBuffer.GetPBMsgInfo(), typeof(System.Collections.Generic.List<ChSceneBuffer>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(stFldListAdd);

				stFldListAdd = new PBBase.CPBFieldInfo(2, "cd_expire_comm", false, false,null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
				gs_PBMsgInfo.AddFldInfo(stFldListAdd);

				stFldListAdd = new PBBase.CPBFieldInfo(3, "cd_stime_comm", false, false,null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
				gs_PBMsgInfo.AddFldInfo(stFldListAdd);

				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENE_BUFFER_GET);

				gs_PBMsgInfo.AddFldInfoFinished();

			}
			return gs_PBMsgInfo;
		}

		public System.Collections.Generic.List<ChSceneBuffer> buffers
		{
			get
			{
				return _buffers;
			}
			set
			{
				_buffers = value;
			}
		}
		/// <summary>
		/// Reading this property before cd_expire_comm has been set throws
		/// InvalidOperationException.
		/// </summary>
		public System.Int64 cd_expire_comm
		{
			get
			{
				return _cd_expire_comm.Value;
			}
			set
			{
				_cd_expire_comm = value;
			}
		}
		public System.Int64 cd_stime_comm
		{
			get
			{
				return _cd_stime_comm.Value;
			}
			set
			{
				_cd_stime_comm = value;
			}
		}
	}
	
}
