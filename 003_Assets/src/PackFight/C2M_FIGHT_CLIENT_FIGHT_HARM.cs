/*
 * Describes a message with one int field, change_hp, as field 1. GetPBMsgInfo creates the
 * descriptor on its first call and returns the same cached instance after that.
 */
using PBBase;
namespace PackFight
{
	public class C2M_FIGHT_CLIENT_FIGHT_HARM : IPBData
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
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_FIGHT_CLIENT_FIGHT_HARM);
			gs_PBMsgInfo.strMsgName = "C2M_FIGHT_CLIENT_FIGHT_HARM";
			gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "change_hp", false, false, null, typeof(int), 12, false, false));
			gs_PBMsgInfo.AddFldInfoFinished();
			
			return gs_PBMsgInfo;
		}
		//COMPACT_FOR_UNITY END

		private int? _change_hp;

		public int change_hp
		{
			// Throws InvalidOperationException when read before a value has been assigned.
			get { return _change_hp.Value; }
			set { _change_hp = value; }
		}
	}
}
