/*
 * Declares a message carrying a single 32-bit integer, vit. The first GetPBMsgInfo call builds its
 * descriptor, registers vit as field 1 and then seals the list. The value is kept in a
 * Nullable<int>, so a new instance has no vit until one is assigned.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackCharacter
{
	public class M2C_CHARACTER_VIT_FETCH: PBBase.IPBData
	{
		//implement IPBData

		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_CHARACTER_VIT_FETCH()
		{

		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = @"M2C_CHARACTER_VIT_FETCH";
				gs_PBMsgInfo.strPkgName = @"PackCharacter";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHARACTER_VIT_FETCH);
				gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, @"vit", false, false, null, typeof(System.Int32), 12, false, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}//end of GetPBMsgInfo()

		//field to access
		public System.Int32 vit
		{
			// Reading vit on an instance where it was never set throws InvalidOperationException
			// from Nullable.Value.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get{return _vit.Value;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set{ _vit = value;}
		}

		//private values
		private System.Nullable<System.Int32> _vit;
	};//end of class M2C_CHARACTER_VIT_FETCH
}//end of namespace PackCharacter
