/*
 * Plain holder of four int fields: redname, safe_mode, safe_mode_cool and is_rn_dead.
 */
namespace entity {
    public class SafeModeInfo
    {
        public int redname;

		public int safe_mode;

		public int safe_mode_cool;

        public int is_rn_dead;
    }
}
