/*
 * Builds, on first use, a shared descriptor naming the package and message for a request type that
 * declares no fields of its own.
 */
using PBBase;


namespace PackLovers
{
	/// <summary>
	/// Client请求恩爱(双修)数据(cs)
	/// </summary>
	public class C2B_LOVERS_GET_LOVERS_INFO : IPBData
	{
		//pb 描述
		private static CPBMessageInfo gs_PBMsgInfo;


		//constructor
		public C2B_LOVERS_GET_LOVERS_INFO()
		{
		}
	
		//pb描述初始化
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				
				gs_PBMsgInfo.strPkgName = "PackLovers";
				gs_PBMsgInfo.strMsgName = "C2B_LOVERS_GET_LOVERS_INFO";
				
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_LOVERS_GET_LOVERS_INFO);

				// Called with no field info added, so the descriptor lists none.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
	}
}
