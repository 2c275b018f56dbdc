/*
 * Defines a message with no fields: GetPBMsgInfo lazily builds and caches a descriptor that
 * carries only the package name, the message name and the type to create, then finishes it without
 * adding any field entries.
 */
using JLSGUbWRWlHBPFk832;
using PackHeroWay;
using PBBase;
namespace PackHeroWay
{
	public class C2B_HERO_WAY_GET_TEAM : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107278);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107324);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_HERO_WAY_GET_TEAM);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
