/*
 * Declares a message named "M2C_CHRISTMAS_GIFT_EXCHANGE_IN" in package "GamePackage.Christmas"
 * that carries no fields. On its first call, GetPBMsgInfo builds the metadata, calls
 * AddFldInfoFinished with nothing added, and caches the result in gs_PBMsgInfo.
 */
using PBBase;
using System.Runtime.CompilerServices;

namespace PackChristmas
{
	public class M2C_CHRISTMAS_GIFT_EXCHANGE_IN : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_CHRISTMAS_GIFT_EXCHANGE_IN()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "GamePackage.Christmas";
				gs_PBMsgInfo.strMsgName = "M2C_CHRISTMAS_GIFT_EXCHANGE_IN";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHRISTMAS_GIFT_EXCHANGE_IN);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
