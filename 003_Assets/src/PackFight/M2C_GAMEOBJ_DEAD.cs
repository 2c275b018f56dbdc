/*
 * Describes a message that carries a single int, aoi_id, as field 1. Its descriptor is created on
 * the first GetPBMsgInfo call and cached in a static field.
 */
using PBBase;
namespace PackFight
{
	public class M2C_GAMEOBJ_DEAD : IPBData
	{
		//COMPACT_FOR_UNITY BEGIN
		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo != null)
			{
				return gs_PBMsgInfo;
			}


			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackFight";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GAMEOBJ_DEAD);
			gs_PBMsgInfo.strMsgName = "M2C_GAMEOBJ_DEAD";
			gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "aoi_id", false, false, null, typeof(int), 12, false, false));
			gs_PBMsgInfo.AddFldInfoFinished();
			
			return gs_PBMsgInfo;
		}
		//COMPACT_FOR_UNITY END

		private int? _aoi_id;

		public int aoi_id
		{
			// Reading before assignment throws InvalidOperationException, because the nullable is
			// empty.
			get { return _aoi_id.Value; }
			set { _aoi_id = value; }
		}
	}
}
