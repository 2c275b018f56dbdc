/*
 * Describes a fieldless message; GetPBMsgInfo builds its descriptor once and returns that shared
 * instance on every later call.
 */
using PBBase;


namespace PackLoverRing
{
	/// <summary>
	/// C2M_LOVER_RING_TUPO
	/// </summary>
	public class C2M_LOVER_RING_TUPO : IPBData
	{
		//pb 描述
		private static CPBMessageInfo gs_PBMsgInfo;


		//constructor
		public C2M_LOVER_RING_TUPO()
		{
		}
	
		//pb描述初始化
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				
				gs_PBMsgInfo.strPkgName = "PackLoverRing";
				gs_PBMsgInfo.strMsgName = "C2M_LOVER_RING_TUPO";
				
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_LOVER_RING_TUPO);

				// No fields are registered before this, so the descriptor closes empty.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
	}
}
