/*
 * Same field layout as OneFinalWar; the object-typed fields carry no type, so any reader has to
 * cast them.
 */
namespace entity
{
	public class OneJunBeiWar
	{
		public object pre_scene_ins_list;
		public object war_scene_ins_list;
		public object fc_2_scene_ins_list;
		public int status1 = 0;
		public int status2 = 0;
		public object gcid_2_chinfo;
		public object gcid_2_scene_ins_id;
		public object prerank;
		public int activity_time;
	}
}
