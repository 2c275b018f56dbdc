/*
 * Describes a one-field message carrying an int extend_num and keeps its field layout in a static
 * descriptor. GetPBMsgInfo builds that descriptor on its first call and returns the same instance
 * after that. The property reads and writes a nullable backing field, so an unset value can be
 * told apart from zero.
 */
using System.Runtime.CompilerServices;

namespace PackYalong
{
	public class C2M_YALONG_ADD_POS : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_YALONG_ADD_POS()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// The descriptor is filled in only once; later calls go straight to the return.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackYalong";
				gs_PBMsgInfo.strMsgName = "C2M_YALONG_ADD_POS";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_YALONG_ADD_POS);
				PBBase.CPBFieldInfo cpbfieldInfo = new PBBase.CPBFieldInfo(1, "extend_num", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int extend_num
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Nullable.Value throws InvalidOperationException when extend_num was never
				// assigned, so an unset field does not read as 0.
				return this._extend_num.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._extend_num = new int?(value);
			}
		}

		private int? _extend_num;
	}
}
