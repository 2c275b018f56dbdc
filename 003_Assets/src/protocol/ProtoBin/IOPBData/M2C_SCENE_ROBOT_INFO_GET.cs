/*
 * Describes the "SceneRobot" reply that holds a robot's aoi_id, a parent aoi id and a nested
 * ChArenaDetail. GetPBMsgInfo caches one descriptor whose third field points at the nested type's
 * own descriptor, and the properties wrap nullable or reference backing fields.
 */
using PBBase;

namespace PackSceneRobot
{
    public class M2C_SCENE_ROBOT_INFO_GET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        ///<summary>
        ///返回的机器人aoi_id
        ///</summary>
        private int? _aoi_id;
        private int? _parent_aoi_id;

        ///<summary>
        ///client显示属性
        ///</summary>
        private PackArena.ChArenaDetail _client_fight_attribs;

        public M2C_SCENE_ROBOT_INFO_GET()
        {
        }

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "SceneRobot";
				gs_PBMsgInfo.strMsgName = "M2C_SCENE_ROBOT_INFO_GET";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENE_ROBOT_INFO_GET);

				CPBFieldInfo	info;


                info = new CPBFieldInfo(1, "aoi_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);

                info = new CPBFieldInfo(2, "parent_aoi_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);

                // Calling ChArenaDetail.GetPBMsgInfo here builds or fetches the nested descriptor
                // before this one is finished, and the field is tagged PBDT_MESSAGE with that
                // descriptor instead of null.
                info = new CPBFieldInfo(3, "client_fight_attribs", false, false, PackArena.ChArenaDetail.GetPBMsgInfo(), typeof(PackArena.ChArenaDetail), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(info);

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		///<summary>
		///返回的机器人aoi_id
		///<summary>
		public int aoi_id
		{
			get
			{
				// Throws InvalidOperationException when aoi_id was never set; parent_aoi_id's
				// getter behaves the same.
				return _aoi_id.Value;
			}
			set
			{
				_aoi_id = value;
			}
		}

		public int parent_aoi_id
		{
			get
			{
				return _parent_aoi_id.Value;
			}
			set
			{
				_parent_aoi_id = value;
			}
		}

		///<summary>
		///client显示属性
		///<summary>
		public PackArena.ChArenaDetail client_fight_attribs
		{
			get
			{
				// A reference type with no nullable wrapper, so it reads back null until it is
				// assigned.
				return _client_fight_attribs;
			}
			set
			{
				_client_fight_attribs = value;
			}
		}

	}
}
