/*
 * Declares a message named "C2M_CHRISTMAS_GIFT_EXCHANGE_INFO" in package "GamePackage.Christmas"
 * that carries no fields. On its first call, GetPBMsgInfo builds the metadata, calls
 * AddFldInfoFinished with nothing added, and caches the result in gs_PBMsgInfo.
 */
using PBBase;
using System.Runtime.CompilerServices;

namespace PackChristmas
{
	public class C2M_CHRISTMAS_GIFT_EXCHANGE_INFO : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_CHRISTMAS_GIFT_EXCHANGE_INFO()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "GamePackage.Christmas";
				gs_PBMsgInfo.strMsgName = "C2M_CHRISTMAS_GIFT_EXCHANGE_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHRISTMAS_GIFT_EXCHANGE_INFO);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
