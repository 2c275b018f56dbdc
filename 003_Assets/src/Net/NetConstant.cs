/*
 * Global networking switches held as mutable static fields, so they can be changed at run time.
 */
namespace Net
{
    public class NetConstant
    {
        /// <summary>
        /// 1 &lt;&lt; 20 is 1048576 bytes.
        /// </summary>
        public static int MAX_SMALL_PKG_SIZE = 1 << 20;

        public static bool PROFILE_BIN_PKG_TAG_NEEDED = false;

        public static bool PROFILE_ENABLE_MOVE_PKG_OPT = true;
        public static bool PROFILE_ENABLE_APPEAR_DISAPPEAR_OPT = true;

        public static bool PROFILE_ENABLE_FIGHT_PKG_OPT = true;

        public static bool PROFILE_ENABLE_C2P_PKG_SEQ = true;
    }
}
