/*
 * Describes a message with no fields: GetPBMsgInfo builds its info once, registers nothing, closes
 * the table with AddFldInfoFinished and returns the cached instance thereafter.
 */
using UnityEngine;
using PBBase;
namespace PackTitle{
	public class C2M_TITLE_OPEN_PLACE : IPBData{
				
		private static CPBMessageInfo gs_PBMsgInfo;
		
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null){
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "Game";
				gs_PBMsgInfo.strMsgName = "C2M_TITLE_OPEN_PLACE";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TITLE_OPEN_PLACE);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
	}
}
