/*
 * Defines a message with an integer skill_id and a float param1, registered as field numbers 1 and
 * 2 with the INT32 and FLOAT data types. Both properties wrap nullable fields, so each one throws
 * on read until it has been set.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackCharacter
{
	public class YalongSKill : IPBData
	{
		public int skill_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._skill_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._skill_id = new int?(value);
			}
		}

		public float param1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// An unset param1 throws InvalidOperationException instead of returning 0, so
				// assign it before reading.
				return this._param1.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._param1 = new float?(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public YalongSKill()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Built on the first call and cached afterward. strMsgName matches the class name
			// exactly, including the capital K in YalongSKill.
			if (YalongSKill.gs_PBMsgInfo == null)
			{
				YalongSKill.gs_PBMsgInfo = new CPBMessageInfo();
				YalongSKill.gs_PBMsgInfo.tpCreateMsg = typeof(YalongSKill);
				YalongSKill.gs_PBMsgInfo.strPkgName = "PackCharacter";
				YalongSKill.gs_PBMsgInfo.strMsgName = "YalongSKill";
				CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, "skill_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				YalongSKill.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(2, "param1", false, false, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
				YalongSKill.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				YalongSKill.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return YalongSKill.gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private int? _skill_id;

		private float? _param1;
	}
}
