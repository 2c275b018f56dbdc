/*
 * Describes a PBBase message with the same layout as C2M_GATHER_FINISH, scene_ins_id at tag 1 and
 * aoi_id at tag 2. Each is held in a nullable backing field behind a plain int property.
 */
using System;
using PBBase;

namespace PackGather
{
	public class C2M_GATHER_START : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _scene_ins_id;

		private int? _aoi_id;

		public C2M_GATHER_START()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo cPBFieldInfo;
			CPBMessageInfo result;
			// Only the first call fills gs_PBMsgInfo; repeated calls skip the setup and return it
			// unchanged.
			if (C2M_GATHER_START.gs_PBMsgInfo == null)
			{
				C2M_GATHER_START.gs_PBMsgInfo = new CPBMessageInfo();
				C2M_GATHER_START.gs_PBMsgInfo.strPkgName = "PackGather";
				C2M_GATHER_START.gs_PBMsgInfo.strMsgName = "C2M_GATHER_START";
				C2M_GATHER_START.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GATHER_START);
				cPBFieldInfo = new CPBFieldInfo(1, "scene_ins_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				C2M_GATHER_START.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(2, "aoi_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				C2M_GATHER_START.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Called after the last AddFldInfo, closing the field list.
				C2M_GATHER_START.gs_PBMsgInfo.AddFldInfoFinished();
				result = C2M_GATHER_START.gs_PBMsgInfo;
			}
			else
			{
				result = C2M_GATHER_START.gs_PBMsgInfo;
			}
			return result;
		}

		public int scene_ins_id
		{
			get
			{
				// Throws InvalidOperationException when read before any assignment.
				return this._scene_ins_id.Value;
			}
			set
			{
				this._scene_ins_id = new int?(value);
			}
		}

		public int aoi_id
		{
			get
			{
				// Likewise, aoi_id must be assigned before it is read.
				return this._aoi_id.Value;
			}
			set
			{
				this._aoi_id = new int?(value);
			}
		}
	}
}
