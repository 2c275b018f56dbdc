/*
 * Describes a message with no fields to the PBBase layer, building its metadata on the first
 * request and returning that same cached object on every later call.
 */
using PBBase;

namespace PackSceneBuffer
{
	public class C2M_SCENE_BUFFER_GET : IPBData
	{

		//PBData的C#部分
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public C2M_SCENE_BUFFER_GET() { }
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2M_SCENE_BUFFER_GET";
				gs_PBMsgInfo.strPkgName = "PackSceneBuffer";

				// No field infos are added before AddFldInfoFinished, because this message
				// declares no fields.
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SCENE_BUFFER_GET);

				gs_PBMsgInfo.AddFldInfoFinished();

			}
			return gs_PBMsgInfo;
		}
	}
	
}
