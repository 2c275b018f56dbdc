/*
 * Describes a message with four fields: an int sort_id, a list of int eat_ids, a list of nested
 * Possess messages and a bool is_upgrade. On its first call GetPBMsgInfo builds the static
 * descriptor, fetching the Possess descriptor for field 3, and adds fields 1 to 4 in order before
 * finishing. Later calls return the cached instance. The scalars sit in nullable fields and the
 * lists in plain references.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackYalong
{
	public class M2C_YALONG_UPGRADE : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_YALONG_UPGRADE()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackYalong";
				gs_PBMsgInfo.strMsgName = "M2C_YALONG_UPGRADE";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_YALONG_UPGRADE);
				PBBase.CPBFieldInfo cpbfieldInfo = new PBBase.CPBFieldInfo(1, "sort_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// Both list fields pass true for the two flags; only possess also passes a nested
				// descriptor.
				cpbfieldInfo = new PBBase.CPBFieldInfo(2, "eat_ids", true, true, null, typeof(List<int>), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new PBBase.CPBFieldInfo(3, "possess", true, true, Possess.GetPBMsgInfo(), typeof(List<Possess>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// The bool field uses typeof(bool) and code 17, unlike the 12 used for the int
				// field.
				cpbfieldInfo = new PBBase.CPBFieldInfo(4, "is_upgrade", false, false, null, typeof(bool), 17, false, false);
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
				// Nullable.Value throws if sort_id was never assigned.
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
				// Returns null until set. Lists are stored by reference, so changes the caller
				// makes stay visible here.
				return this._eat_ids;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._eat_ids = value;
			}
		}

		
		public List<Possess> possess
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._possess;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._possess = value;
			}
		}

		
		public bool is_upgrade
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// An unset flag throws InvalidOperationException instead of reading as false.
				return this._is_upgrade.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._is_upgrade = new bool?(value);
			}
		}


		private int? _sort_id;

		private List<int> _eat_ids;

		private List<Possess> _possess;

		private bool? _is_upgrade;
	}
}
