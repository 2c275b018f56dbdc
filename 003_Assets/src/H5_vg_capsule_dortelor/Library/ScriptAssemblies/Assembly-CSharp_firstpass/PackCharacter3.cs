/*
 * Defines a message type holding four optional float values, registered as fields 1 to 4. Unlike
 * the int-backed types beside it, each property exposes the nullable float directly, so reading an
 * unset value gives null instead of throwing. GetPBMsgInfo builds the field table once and caches
 * it for later callers.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackCharacter
{
	public class Yueqi : IPBData
	{
		public float? yq_js_1_perc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Gives null when the value was never set or was set to null, so callers must
				// handle the null case.
				return this._yq_js_1_perc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._yq_js_1_perc = value;
			}
		}

		public float? yq_js_2_perc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._yq_js_2_perc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._yq_js_2_perc = value;
			}
		}

		public float? yq_js_3_perc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._yq_js_3_perc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._yq_js_3_perc = value;
			}
		}

		public float? yq_js_4_perc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._yq_js_4_perc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._yq_js_4_perc = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Yueqi()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (Yueqi.gs_PBMsgInfo == null)
			{
				Yueqi.gs_PBMsgInfo = new CPBMessageInfo();
				Yueqi.gs_PBMsgInfo.tpCreateMsg = typeof(Yueqi);
				Yueqi.gs_PBMsgInfo.strPkgName = "PackCharacter";
				Yueqi.gs_PBMsgInfo.strMsgName = "Yueqi";
				// Each field here passes true as the fourth constructor argument, where the types
				// in this namespace with non-nullable properties pass false. The declared type is
				// still typeof(float), not float?.
				CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, "yq_js_1_perc", false, true, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
				Yueqi.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(2, "yq_js_2_perc", false, true, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
				Yueqi.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(3, "yq_js_3_perc", false, true, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
				Yueqi.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new CPBFieldInfo(4, "yq_js_4_perc", false, true, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
				Yueqi.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// Closes the field list after the fourth add. The cached instance was already
				// stored in the static field at the start of this block.
				Yueqi.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return Yueqi.gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		private float? _yq_js_1_perc;

		private float? _yq_js_2_perc;

		private float? _yq_js_3_perc;

		private float? _yq_js_4_perc;
	}
}
