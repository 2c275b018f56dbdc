/*
 * Holds eleven int fields in a standalone class that does not derive from EquipBase, and each
 * field is zero until assigned.
 */
namespace entity
{
	public class EquipBase__noclient
	{
		public int is_protect;

		public int need_trace;

		public int random_param;

		public int buffer_ids;

		public int baowu_chip_rob_player_proba;

		public int use_type;

		public int baowu_chip_rob_robot_proba;

		public int upgrade_exp_base;

		public int upgrade_exp_add;

		public int rob_baodi_times;

		public int yf_res_id;
	}
}
