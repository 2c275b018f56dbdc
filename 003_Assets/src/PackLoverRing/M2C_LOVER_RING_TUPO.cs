/*
 * Describes a fieldless message type; its descriptor is created on the first GetPBMsgInfo call and
 * reused by all later calls.
 */
using PBBase;


namespace PackLoverRing
{
	/// <summary>
	/// M2C_LOVER_RING_TUPO
	/// </summary>
	public class M2C_LOVER_RING_TUPO : IPBData
	{
		//pb 描述
		private static CPBMessageInfo gs_PBMsgInfo;


		//constructor
		public M2C_LOVER_RING_TUPO()
		{
		}
	
		//pb描述初始化
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Only the first call reaches this block; gs_PBMsgInfo stays set afterwards.
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				
				gs_PBMsgInfo.strPkgName = "PackLoverRing";
				gs_PBMsgInfo.strMsgName = "M2C_LOVER_RING_TUPO";
				
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_LOVER_RING_TUPO);

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
	}
}
