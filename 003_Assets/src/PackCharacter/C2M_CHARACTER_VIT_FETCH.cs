/*
 * Declares a message type with no fields. GetPBMsgInfo creates its descriptor on the first call,
 * caches it in a static field and returns the cached object on later calls.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackCharacter
{
	public class C2M_CHARACTER_VIT_FETCH: PBBase.IPBData
	{
		//implement IPBData

		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_CHARACTER_VIT_FETCH()
		{

		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = @"C2M_CHARACTER_VIT_FETCH";
				gs_PBMsgInfo.strPkgName = @"PackCharacter";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHARACTER_VIT_FETCH);

				// No field is added before sealing, so the descriptor holds no fields.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}//end of GetPBMsgInfo()

	};//end of class C2M_CHARACTER_VIT_FETCH
}//end of namespace PackCharacter
