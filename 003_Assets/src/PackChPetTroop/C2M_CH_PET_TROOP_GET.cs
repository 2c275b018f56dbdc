/*
 * Defines C2M_CH_PET_TROOP_GET, a wxmessage message with no fields, whose descriptor is built once
 * on first request.
 */
using PBBase;
namespace PackChPetTroop{//pack_ch_pet_troop.proto
	//宠物编队 .wxmessage.C2M_CH_PET_TROOP_GET
	public class C2M_CH_PET_TROOP_GET : PBBase.IPBData{
		//消息名字
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		//构造函数
		public C2M_CH_PET_TROOP_GET()
		{
		}
		//消息定义
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo==null)
			{
				gs_PBMsgInfo=new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName="wxmessage";
				gs_PBMsgInfo.strMsgName="C2M_CH_PET_TROOP_GET";
				gs_PBMsgInfo.tpCreateMsg=typeof(C2M_CH_PET_TROOP_GET);
				// No fields are added, so the field list is closed right after naming.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
