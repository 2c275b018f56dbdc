/*
 * Describes a message with one int field, skill_id, registered as field 1. GetPBMsgInfo fills the
 * static descriptor once and returns it on every later call.
 */
using PBBase;
namespace PackFightCheck
{
	public class C2M_FIGHT_CHECK_CHECK : IPBData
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
			gs_PBMsgInfo.strPkgName = "PackFightCheck";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_FIGHT_CHECK_CHECK);
			gs_PBMsgInfo.strMsgName = "C2M_FIGHT_CHECK_CHECK";
			gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "skill_id", false, false, null, typeof(int), 12, false, false));
			gs_PBMsgInfo.AddFldInfoFinished();
			
			return gs_PBMsgInfo;
		}
		//COMPACT_FOR_UNITY END

		private int? _skill_id;

		public int skill_id
		{
			// Throws InvalidOperationException if read before being set, because the backing
			// nullable is empty.
			get { return _skill_id.Value; }
			set { _skill_id = value; }
		}
	}
}
