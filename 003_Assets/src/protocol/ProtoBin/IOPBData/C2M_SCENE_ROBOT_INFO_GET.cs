/*
 * Describes the single-field "SceneRobot" request carrying one aoi_id. GetPBMsgInfo builds its
 * descriptor once and caches it, and the property wraps a nullable int.
 */
using PBBase;

namespace PackSceneRobot
{
    public class C2M_SCENE_ROBOT_INFO_GET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        private int? _aoi_id;

        public C2M_SCENE_ROBOT_INFO_GET()
        {
        }

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "SceneRobot";
				gs_PBMsgInfo.strMsgName = "C2M_SCENE_ROBOT_INFO_GET";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SCENE_ROBOT_INFO_GET);

				CPBFieldInfo	info;


                // Field number 1 is int32 on the wire and int in C#.
                info = new CPBFieldInfo(1, "aoi_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int aoi_id
		{
			get
			{
				// Reading aoi_id before it is assigned throws InvalidOperationException.
				return _aoi_id.Value;
			}
			set
			{
				_aoi_id = value;
			}
		}

	}
}
