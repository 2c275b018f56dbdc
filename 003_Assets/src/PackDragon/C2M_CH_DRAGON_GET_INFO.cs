/*
 * Declares a message type with no fields and lazily builds one shared descriptor giving its
 * package, name and type to create.
 */
namespace PackDragon
{    //C2M_CH_DRAGON_GET_INFO
    public class C2M_CH_DRAGON_GET_INFO : PBBase.IPBData
	{
		public C2M_CH_DRAGON_GET_INFO ()
		{
		}
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Built on first call, then cached; later calls return that same descriptor.
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackDragon";
				gs_PBMsgInfo.strMsgName = "C2M_CH_DRAGON_GET_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof( C2M_CH_DRAGON_GET_INFO );
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
	}

}
