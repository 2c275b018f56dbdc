/*
 * Describes a PBBase message mirroring C2M_GATHER_START, with int32 fields scene_ins_id at tag 1
 * and aoi_id at tag 2. GetPBMsgInfo registers them and caches the result in a static field.
 */
using System;
using PBBase;

namespace PackGather
{
	public class M2C_GATHER_START : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _scene_ins_id;

		private int? _aoi_id;

		public M2C_GATHER_START()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo cPBFieldInfo;
			CPBMessageInfo result;
			// Later calls find gs_PBMsgInfo set and return it without adding fields again.
			if (M2C_GATHER_START.gs_PBMsgInfo == null)
			{
				M2C_GATHER_START.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_GATHER_START.gs_PBMsgInfo.strPkgName = "PackGather";
				M2C_GATHER_START.gs_PBMsgInfo.strMsgName = "M2C_GATHER_START";
				M2C_GATHER_START.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GATHER_START);
				cPBFieldInfo = new CPBFieldInfo(1, "scene_ins_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_GATHER_START.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(2, "aoi_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				M2C_GATHER_START.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Finalizes the descriptor after both AddFldInfo calls.
				M2C_GATHER_START.gs_PBMsgInfo.AddFldInfoFinished();
				result = M2C_GATHER_START.gs_PBMsgInfo;
			}
			else
			{
				result = M2C_GATHER_START.gs_PBMsgInfo;
			}
			return result;
		}

		public int scene_ins_id
		{
			get
			{
				// Reading before a value is assigned throws InvalidOperationException.
				return this._scene_ins_id.Value;
			}
			set
			{
				// Any int, including 0, is stored as a present value.
				this._scene_ins_id = new int?(value);
			}
		}

		public int aoi_id
		{
			get
			{
				return this._aoi_id.Value;
			}
			set
			{
				this._aoi_id = new int?(value);
			}
		}
	}
}
