/*
 * Declares a message wrapping one Character value, ch, with a descriptor created lazily and cached
 * in a static field. The single field entry embeds Character's own descriptor, which comes from
 * calling Character.GetPBMsgInfo while this one is being built.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackCharacter
{
	public class M2C_CHARACTER_UPDATE_ATTRIB: PBBase.IPBData
	{
		//implement IPBData

		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_CHARACTER_UPDATE_ATTRIB()
		{

		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = @"M2C_CHARACTER_UPDATE_ATTRIB";
				gs_PBMsgInfo.strPkgName = @"PackCharacter";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHARACTER_UPDATE_ATTRIB);
				// Character.GetPBMsgInfo is evaluated before AddFldInfo runs, so the nested
				// descriptor exists before this field is registered.
				gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, @"ch", false, false, PackCharacter.Character.GetPBMsgInfo(), typeof(PackCharacter.Character), 21, false, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}//end of GetPBMsgInfo()

		//field to access
		public PackCharacter.Character ch
		{
			// ch is null on any instance where it was never set.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get{return _ch;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set{ _ch = value;}
		}

		//private values
		private PackCharacter.Character _ch;
	};//end of class M2C_CHARACTER_UPDATE_ATTRIB
}//end of namespace PackCharacter
