/*
 * Describes a message that carries one string, auto_free_conf, to the PBBase layer. GetPBMsgInfo
 * builds and caches the field table for it, and the instance property holds the value.
 */
namespace PackChPet
{
	public class C2M_CH_PET_AUTO_FREE_SET : global::PBBase.IPBData
	{
		private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		private string _auto_free_conf;

		public C2M_CH_PET_AUTO_FREE_SET()
		{
		}

		public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			global::PBBase.CPBFieldInfo fld_info = null;
			global::PBBase.CPBMessageInfo retV = null;
			bool is_first_create = (gs_PBMsgInfo == null);
			// Only the first call builds the table; every later call skips this block and returns
			// the same cached gs_PBMsgInfo.
			if (is_first_create)
			{
				gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PBBase";
				gs_PBMsgInfo.strMsgName = "C2M_CH_PET_AUTO_FREE_SET";
				gs_PBMsgInfo.tpCreateMsg = typeof(global::PackChPet.C2M_CH_PET_AUTO_FREE_SET);
				fld_info = new global::PBBase.CPBFieldInfo(1, "auto_free_conf", false, false, null, typeof(string), 20, false, false);
				gs_PBMsgInfo.AddFldInfo(fld_info);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			retV = gs_PBMsgInfo;
			return retV;
		}

		public string auto_free_conf
		{
			get
			{
				// Returns null until a value has been assigned.
				return _auto_free_conf;
			}
			set
			{
				_auto_free_conf = value;
			}
		}
	}
}
