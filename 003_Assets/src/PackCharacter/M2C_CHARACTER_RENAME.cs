/*
 * Declares a message with one string field, nick. GetPBMsgInfo builds its descriptor on the first
 * call and reuses it afterwards. The single field is registered as number 1 before
 * AddFldInfoFinished seals the list.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackCharacter
{
	public class M2C_CHARACTER_RENAME: PBBase.IPBData
	{
		//implement IPBData

		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_CHARACTER_RENAME()
		{

		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = @"M2C_CHARACTER_RENAME";
				gs_PBMsgInfo.strPkgName = @"PackCharacter";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHARACTER_RENAME);
				gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, @"nick", false, false, null, typeof(string), 20, false, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}//end of GetPBMsgInfo()

		//field to access
		public string nick
		{
			// The nick accessors only read and write _nick, with no length or null check, so nick
			// is null until it is set.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get{return _nick;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set{ _nick = value;}
		}

		//private values
		private string _nick;
	};//end of class M2C_CHARACTER_RENAME
}//end of namespace PackCharacter
