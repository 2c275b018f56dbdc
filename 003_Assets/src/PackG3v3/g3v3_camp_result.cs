/*
 * Holds one camp's side of a 3v3 result: its camp id and a list of g3v3_member_result records.
 * PKM2C_G3V3_FINISH nests it as camp_a and camp_b, and that descriptor calls GetPBMsgInfo here to
 * reuse the cached one.
 */
using System.Collections.Generic;
using PBBase;

namespace PackG3v3
{
	/// <summary>
	/// pvp阵营战绩
	/// </summary>
	public class g3v3_camp_result : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;
		/// <summary>
		/// 阵营
		/// </summary>
		private uint? _camp;
		/// <summary>
		/// 阵营
		/// </summary>
		public uint camp
		{
			get
			{
				// Throws InvalidOperationException if camp was never assigned.
				return (uint)this._camp;
			}
			set
			{
				this._camp = value;
			}
		}
		/// <summary>
		/// 阵营成员的数据
		/// </summary>
		private List<g3v3_member_result> _members;
		/// <summary>
		/// 阵营成员的数据
		/// </summary>
		public List<g3v3_member_result> members
		{
			get
			{
				// The empty constructor leaves members null until it is assigned, so check it
				// before iterating.
				return this._members;
			}
			set
			{
				this._members = value;
			}
		}

		public g3v3_camp_result()
		{
			
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				CPBFieldInfo fldInfo;
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackG3v3";
				gs_PBMsgInfo.strMsgName = "g3v3_camp_result";
				gs_PBMsgInfo.tpCreateMsg = typeof(g3v3_camp_result);
				fldInfo = new CPBFieldInfo(1, "camp", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Field 2 is typed as a List, and its element descriptor comes from
				// g3v3_member_result's own GetPBMsgInfo.
				fldInfo = new CPBFieldInfo(2, "members", true, true, g3v3_member_result.GetPBMsgInfo(), typeof(List<g3v3_member_result>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
