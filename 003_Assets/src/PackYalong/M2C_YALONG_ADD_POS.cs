/*
 * Describes a message with two int fields, pos_size as field 1 and extend_num as field 2. The
 * static descriptor is built on the first GetPBMsgInfo call and reused after that. Each property
 * wraps a nullable int, so an unset field can be told apart from zero.
 */
using System.Runtime.CompilerServices;

namespace PackYalong
{
	public class M2C_YALONG_ADD_POS : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_YALONG_ADD_POS()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackYalong";
				gs_PBMsgInfo.strMsgName = "M2C_YALONG_ADD_POS";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_YALONG_ADD_POS);
				PBBase.CPBFieldInfo cpbfieldInfo = new PBBase.CPBFieldInfo(1, "pos_size", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new PBBase.CPBFieldInfo(2, "extend_num", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// The descriptor is finished only after both fields have been added, in
				// field-number order.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int pos_size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reading pos_size or extend_num before it has been set throws
				// InvalidOperationException from Nullable.Value.
				return this._pos_size.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._pos_size = new int?(value);
			}
		}

		public int extend_num
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._extend_num.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._extend_num = new int?(value);
			}
		}

		
		private int? _pos_size;

		private int? _extend_num;
	}
}
