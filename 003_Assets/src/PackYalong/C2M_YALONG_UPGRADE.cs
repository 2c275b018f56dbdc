/*
 * Describes a message with an int sort_id and a repeated list of int eat_ids. GetPBMsgInfo lazily
 * builds the shared static descriptor, registering field 1 and then field 2 before finishing it.
 * Each instance holds its data in a nullable int and a list reference.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackYalong
{
	public class C2M_YALONG_UPGRADE : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_YALONG_UPGRADE()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackYalong";
				gs_PBMsgInfo.strMsgName = "C2M_YALONG_UPGRADE";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_YALONG_UPGRADE);
				PBBase.CPBFieldInfo cpbfieldInfo = new PBBase.CPBFieldInfo(1, "sort_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// Unlike the scalar sort_id, the list field passes true for both flags and
				// List<int> as its type.
				cpbfieldInfo = new PBBase.CPBFieldInfo(2, "eat_ids", true, true, null, typeof(List<int>), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int sort_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if sort_id was never assigned.
				return this._sort_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._sort_id = new int?(value);
			}
		}

		public List<int> eat_ids
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null until a list is assigned. The setter keeps the caller's list
				// reference itself, so later changes the caller makes show up here.
				return this._eat_ids;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._eat_ids = value;
			}
		}


		private int? _sort_id;

		private List<int> _eat_ids;
	}
}
