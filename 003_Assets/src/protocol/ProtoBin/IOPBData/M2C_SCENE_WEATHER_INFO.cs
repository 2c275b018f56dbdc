/*
 * Describes the "SceneWeather" message with a scene id, a space id and a 64-bit weather id.
 * GetPBMsgInfo lazily builds the shared descriptor, and the properties expose the nullable backing
 * fields.
 */
using PBBase;

namespace PackSceneWeather
{
    public class M2C_SCENE_WEATHER_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        private int? _scene_id;
        private int? _space_id;
        private long? _weather_id;

        public M2C_SCENE_WEATHER_INFO()
        {
        }

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName = "SceneWeather";
				gs_PBMsgInfo.strMsgName = "M2C_SCENE_WEATHER_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENE_WEATHER_INFO);

				CPBFieldInfo	info;


                info = new CPBFieldInfo(1, "scene_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);

                // space_id is the only field here whose fourth argument is true, and it is also
                // the only property typed int? rather than unwrapped.
                info = new CPBFieldInfo(2, "space_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(info);

                info = new CPBFieldInfo(3, "weather_id", false, false, null, typeof(long), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
                gs_PBMsgInfo.AddFldInfo(info);

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public int scene_id
		{
			get
			{
				// scene_id and weather_id take .Value, so each throws InvalidOperationException if
				// it is unset.
				return _scene_id.Value;
			}
			set
			{
				_scene_id = value;
			}
		}

		public int? space_id
		{
			get
			{
				// Returns null when space_id was never assigned, so callers must check HasValue
				// before using it.
				return _space_id;
			}
			set
			{
				_space_id = value;
			}
		}

		public long weather_id
		{
			get
			{
				return _weather_id.Value;
			}
			set
			{
				_weather_id = value;
			}
		}

	}
}
