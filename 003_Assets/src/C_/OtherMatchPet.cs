
/*
 * Pairs another player's id and nickname with a nested MatchPet. GetPBMsgInfo adds fields 1 to 3
 * and, for field 3, calls MatchPet.GetPBMsgInfo. The first call here therefore also builds and
 * caches MatchPet's description if that has not happened yet. The cached result serves every later
 * call of either method.
 */
using PBBase;

namespace PackMatchEgg
{
	public class OtherMatchPet : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private System.Nullable<int> _other_cid;
		private string _other_nick;
		private PackMatchEgg.MatchPet _match_pet;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OtherMatchPet()
		{
			ProtectedRuntime.RuntimeInitializer.Initialize();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// The description is created only while the static field is null, and then reused.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(126852);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(127094);
				gs_PBMsgInfo.tpCreateMsg = typeof(OtherMatchPet);
				// This int field has both leading flags false, which matches its property
				// returning a plain int through .Value.
				PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(127124), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// Uses the same name string and code 20 as other_nick in MatchRoom, but here the
				// second flag is false.
				fieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(127050), false, false, null, typeof(string), 20, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// A nested message field: code 21, with MatchPet's description and type passed in.
				// The nested type's fields come from that description, not from this one.
				fieldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(127146), false, false, PackMatchEgg.MatchPet.GetPBMsgInfo(), typeof(PackMatchEgg.MatchPet), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
		public int other_cid
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if other_cid was never set.
				return this._other_cid.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._other_cid = new System.Nullable<int>(value);
			}
		}
		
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
		
		/// <summary>
		/// Null until assigned. It holds the MatchPet object itself, so editing that object after
		/// assignment changes what this message holds.
		/// </summary>
		public PackMatchEgg.MatchPet match_pet
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this._match_pet;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._match_pet = value;
			}
		}
	}
}
