
/*
 * Describes one pet entry with an id, a list of sort ids and a second id. GetPBMsgInfo builds the
 * description once, adding fields 1 to 3 in ascending order before it calls AddFldInfoFinished,
 * and caches the result. OtherMatchPet passes this description in for its nested field. The two
 * ints are stored as Nullable<int>, so they start unset rather than zero.
 */
using PBBase;

using System.Collections.Generic;

namespace PackMatchEgg
{
	public class MatchPet : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private System.Nullable<int> _pet_id;
		private System.Collections.Generic.List<int> _sort_ids;
		private System.Nullable<int> _role_petid;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MatchPet()
		{
			ProtectedRuntime.RuntimeInitializer.Initialize();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// The block runs only while the cached description is null, so fields are registered
			// once per process.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(126852);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(127074);
				gs_PBMsgInfo.tpCreateMsg = typeof(MatchPet);
				// The int fields use type code 12 with both leading flags false. MatchRoom uses
				// the same name string for its pet_id.
				PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22788), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// This list is the only field here with its first two flags true. Like the single
				// ints, it uses code 12.
				fieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(126970), true, true, null, typeof(System.Collections.Generic.List<int>), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(126946), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
		public int pet_id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Reading this before a value is set throws InvalidOperationException, because the
				// backing Nullable<int> is empty on a new object.
				return this._pet_id.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._pet_id = new System.Nullable<int>(value);
			}
		}
		
		public System.Collections.Generic.List<int> sort_ids
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Returns the stored list itself, not a copy. The list is null until it is
				// assigned.
				return this._sort_ids;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._sort_ids = value;
			}
		}
		
		public int role_petid
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._role_petid.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._role_petid = new System.Nullable<int>(value);
			}
		}
	}
}
