/*
 * Lazily creates and caches the message description for PKM2C_SHNEGCUN_LIFE_OUT, so every call
 * after the first returns the same static instance.
 */
using PBBase;

namespace PackShengcun
{
	public class PKM2C_SHNEGCUN_LIFE_OUT : PBBase.IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo = null;
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBMessageInfo msgInfo = null;
			
			// Only the first call finds this null and builds the description.
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "PackShengcun.PKM2C_SHNEGCUN_LIFE_OUT";
				gs_PBMsgInfo.strPkgName = "PackShengcun";
				gs_PBMsgInfo.tpCreateMsg = typeof(PackShengcun.PKM2C_SHNEGCUN_LIFE_OUT);
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			msgInfo = gs_PBMsgInfo;
			return msgInfo;
		}
	}
}
