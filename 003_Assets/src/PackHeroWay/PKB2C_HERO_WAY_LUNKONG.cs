/*
 * Defines a PackHeroWay message that carries one int, honour. GetPBMsgInfo registers honour as
 * field 1, sets the package and message names, and caches the finished metadata in a static field.
 */
using PBBase;

namespace PackHeroWay
{
	public class PKB2C_HERO_WAY_LUNKONG : PBBase.IPBData
	{
		public int honour {
			// Reading honour before it has been assigned throws InvalidOperationException, because
			// this getter reads Nullable.Value directly.
			get { return _honour.Value; }
			set { _honour = value; }
		}
		int? _honour=null;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo != null) {
							return gs_PBMsgInfo;
			}
			gs_PBMsgInfo = new CPBMessageInfo ();

			CPBFieldInfo kCPBFieldInfo;
			kCPBFieldInfo= new CPBFieldInfo(1, "honour", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(kCPBFieldInfo);
gs_PBMsgInfo.strPkgName = "PackHeroWay";
gs_PBMsgInfo.strMsgName = "PKB2C_HERO_WAY_LUNKONG";
gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_HERO_WAY_LUNKONG);
gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo = null;
	}
}
