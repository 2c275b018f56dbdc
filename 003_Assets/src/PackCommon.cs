/*
 * Declares the generic success notification. Its descriptor is built lazily and cached like the
 * other message types, registering the request op code, an info id and a list of string parameters
 * as fields 1 to 3.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackCommon
{
	/// <summary>
	/// 7699，操作成功通知
	/// </summary>
	public class M2C_COMMON_OK : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Both ints are nullable so an absent value can be held, while their properties report it
		/// as 0.
		/// </summary>
		private int? _req_op_code;
		private int? _info_id;
		private List<string> _info_params;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_COMMON_OK() {}	
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCommon";
				gs_PBMsgInfo.strMsgName = "M2C_COMMON_OK";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_COMMON_OK);
				CPBFieldInfo stInfo1 = new CPBFieldInfo(1,"req_op_code",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
				gs_PBMsgInfo.AddFldInfo(stInfo1);
				CPBFieldInfo stInfo2 = new CPBFieldInfo(2,"info_id",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
				gs_PBMsgInfo.AddFldInfo(stInfo2);
				// info_params is the only list field here; being strings, it passes null for the
				// nested descriptor since no message layout is needed.
				CPBFieldInfo stInfo3 = new CPBFieldInfo(3,"info_params",true,true,null,typeof(List<string>),(int)PBBase.PBMSG_DATATYPE.PBDT_STRING,false,false);
				gs_PBMsgInfo.AddFldInfo(stInfo3);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		#region Properties
		/// <summary>
		/// <see cref="int"/>
		/// </summary>
		public int req_op_code
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _req_op_code ?? default(int); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _req_op_code = value; }
		}
		/// <summary>
		/// <see cref="int"/>
		/// </summary>
		public int info_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _info_id ?? default(int); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _info_id = value; }
		}
		/// <summary>
		/// <see cref="string"/>
		/// </summary>
		public List<string> info_params
		{
			// A message with no parameters assigned returns null here rather than an empty list.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _info_params; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _info_params = value; }
		}

		#endregion Properties
	}
}
