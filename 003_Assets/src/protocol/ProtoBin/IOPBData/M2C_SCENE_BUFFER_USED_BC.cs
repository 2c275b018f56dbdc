/*
 * Describes the "SceneBuffer" broadcast that names a used buffer, its target aoi id and a 64-bit
 * gcid. GetPBMsgInfo lazily fills one static descriptor, and the three properties read and write
 * nullable backing fields.
 */
using PBBase;

namespace PackSceneBuffer
{
    public class M2C_SCENE_BUFFER_USED_BC : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        private int? _scene_buffer_id;
        private int? _targeter_aoi_id;
        private long? _gcid;

        public M2C_SCENE_BUFFER_USED_BC()
        {
        }

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "SceneBuffer";
				gs_PBMsgInfo.strMsgName = "M2C_SCENE_BUFFER_USED_BC";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENE_BUFFER_USED_BC);

				CPBFieldInfo	info;


                info = new CPBFieldInfo(1, "scene_buffer_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);

                info = new CPBFieldInfo(2, "targeter_aoi_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);

                // gcid is declared as int64 with C# type long, matching its long? backing field;
                // the other two fields are int32.
                info = new CPBFieldInfo(3, "gcid", false, false, null, typeof(long), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
                gs_PBMsgInfo.AddFldInfo(info);

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int scene_buffer_id
		{
			get
			{
				// All three getters take .Value, so each throws InvalidOperationException when its
				// field was never set; none is exposed as nullable, unlike buy_num in
				// C2M_SCENE_BUFFER_USE.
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

		public long gcid
		{
			get
			{
				return _gcid.Value;
			}
			set
			{
				_gcid = value;
			}
		}

	}
}
