
/*
 * Describes one room: a room id, a status, several optional ints, a list of sort ids and a
 * nickname string. On its first call GetPBMsgInfo adds nine fields in number order, closes the
 * list with AddFldInfoFinished and stores the result in the static field. Fields 1 and 2 are
 * registered with the second flag false, and their properties return a plain int through .Value.
 * Fields 3 to 9 carry that flag as true, and their properties expose a Nullable<int>, a list or a
 * string, so callers must handle missing values themselves.
 */
using PBBase;

using System.Collections.Generic;

namespace PackMatchEgg
{
	public class MatchRoom : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private System.Nullable<int> _room_id;
		private System.Nullable<int> _room_status;
		private System.Nullable<int> _pet_id;
		private System.Nullable<int> _role_petid;
		private System.Nullable<int> _finish_time;
		private System.Collections.Generic.List<int> _sort_ids;
		private System.Nullable<int> _target_petid;
		private System.Nullable<int> _chosed_equipid;
		private string _other_nick;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MatchRoom()
		{
			ProtectedRuntime.RuntimeInitializer.Initialize();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// On the first call the description is built and stored. Later calls skip this block
			// and return the stored object.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(126852);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(126880);
				gs_PBMsgInfo.tpCreateMsg = typeof(MatchRoom);
				// The arguments are: field number, field name string, two flags, a nested
				// description (null for scalars), the CLR type, a type code, and two more flags.
				// Every int field shown uses code 12.
				PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(126902), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(126920), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// From field 3 on, the second flag is true. Fields 3 and 4 take the same name
				// strings as pet_id and role_petid in MatchPet.
				fieldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22788), false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(126946), false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(69546), false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// The repeated field has both leading flags true, as sort_ids does in MatchPet. It
				// is typed List<int> with code 12.
				fieldInfo = new PBBase.CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(126970), true, true, null, typeof(System.Collections.Generic.List<int>), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(126990), false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(127018), false, true, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// This is the only string field, and it uses code 20. Its name string matches
				// other_nick in OtherMatchPet, where the second flag is false instead.
				fieldInfo = new PBBase.CPBFieldInfo(9, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(127050), false, true, null, typeof(string), 20, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// Runs after all nine AddFldInfo calls, as every builder in these files does once
				// its fields are added.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
		public int room_id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if room_id was never set, unlike the nullable
				// properties below.
				return this._room_id.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._room_id = new System.Nullable<int>(value);
			}
		}
		
		public int room_status
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._room_status.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._room_status = new System.Nullable<int>(value);
			}
		}
		
		/// <summary>
		/// Exposes the Nullable&lt;int&gt; directly, so null means unset and assigning null clears
		/// the value. The other nullable properties below behave the same way.
		/// </summary>
		public System.Nullable<int> pet_id
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._pet_id;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._pet_id = value;
			}
		}
		
		public System.Nullable<int> role_petid
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._role_petid;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._role_petid = value;
			}
		}
		
		public System.Nullable<int> finish_time
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._finish_time;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._finish_time = value;
			}
		}
		
		/// <summary>
		/// Returns and stores the list reference as it is. The list is null until assigned.
		/// </summary>
		public System.Collections.Generic.List<int> sort_ids
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._sort_ids;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._sort_ids = value;
			}
		}
		
		public System.Nullable<int> target_petid
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._target_petid;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._target_petid = value;
			}
		}
		
		public System.Nullable<int> chosed_equipid
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._chosed_equipid;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._chosed_equipid = value;
			}
		}
		
		/// <summary>
		/// Null until assigned; no default string is supplied.
		/// </summary>
		public string other_nick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._other_nick;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._other_nick = value;
			}
		}
	}
}
