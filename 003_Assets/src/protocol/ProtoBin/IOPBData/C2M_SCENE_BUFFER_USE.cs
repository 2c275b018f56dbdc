/*
 * Describes the four-field "SceneBuffer" use message and stores its values. GetPBMsgInfo caches
 * one static descriptor whose field numbers 1 to 4 map onto the properties below, and those
 * properties read and write nullable or reference backing fields.
 */
using PBBase;

namespace PackSceneBuffer
{
    public class C2M_SCENE_BUFFER_USE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        private int? _scene_buffer_id;
        private int? _targeter_aoi_id;
        /// <summary>
        /// token is a plain string, so it starts as null rather than as an empty nullable.
        /// </summary>
        private string _token;
        private int? _buy_num;

        public C2M_SCENE_BUFFER_USE()
        {
        }

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "SceneBuffer";
				gs_PBMsgInfo.strMsgName = "C2M_SCENE_BUFFER_USE";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SCENE_BUFFER_USE);

				CPBFieldInfo	info;


                info = new CPBFieldInfo(1, "scene_buffer_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);

                info = new CPBFieldInfo(2, "targeter_aoi_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);

                // The fourth argument is true only for token and buy_num, the two members whose
                // getters can return null instead of taking .Value.
                info = new CPBFieldInfo(3, "token", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(info);

                info = new CPBFieldInfo(4, "buy_num", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int scene_buffer_id
		{
			get
			{
				// Throws InvalidOperationException if scene_buffer_id was never set;
				// targeter_aoi_id's getter does the same.
				return _scene_buffer_id.Value;
			}
			set
			{
				_scene_buffer_id = value;
			}
		}

		public int targeter_aoi_id
		{
			get
			{
				return _targeter_aoi_id.Value;
			}
			set
			{
				_targeter_aoi_id = value;
			}
		}

		public string token
		{
			get
			{
				return _token;
			}
			set
			{
				_token = value;
			}
		}

		/// <summary>
		/// Unlike the two ids, buy_num exposes the int? itself, so an unset value reads back as
		/// null and callers must check HasValue.
		/// </summary>
		public int? buy_num
		{
			get
			{
				return _buy_num;
			}
			set
			{
				_buy_num = value;
			}
		}

	}
}
