/*
 * Constants for a war mode: phase status codes, a second status set, two sub ids, buffer ids,
 * paired scene ids, six title ids and a data type code.
 */
namespace entity
{
    using System.Runtime.CompilerServices;

    public class ShenYuWarDefs
    {
        public const int STATUS_INIT = 0;
        public const int STATUS_PREPARE = 1;
        public const int STATUS_FIGHT = 2;
        public const int STATUS_FINISH = 3;
        /// <summary>
        /// This second status set reuses the values 1 to 3 of the phase codes above, so a bare int
        /// cannot show which set it came from.
        /// </summary>
        public const int STATUS_COMMON = 1;
        public const int STATUS_BAZHU = 2;
        public const int STATUS_HUANGGUANG = 3;
        public const int STATUS_FIRE = 4;
        public const int SUBID_SHENYUWAR1 = 0x15F92;
        public const int SUBID_SHENYUWAR2 = 0x15F93;
        public const int SYW_BUFFERID_BZ = 0x2625A22;
        public const int SYW_BUFFERID_HG = 0x1D905C3;
        public const int pre_scene_id1 = 0x15FA3;
        public const int war_scene_id1 = 0x15FA4;
        public const int pre_scene_id2 = 0x15FA5;
        public const int war_scene_id2 = 0x15FA6;
        /// <summary>
        /// The title ids run consecutively from 0x641 to 0x646 and are named as two groups of
        /// three.
        /// </summary>
        public const int CHENHAO_NEED_KING_TITLE = 0x641;
        public const int CHENHAO_NEED_KING_TITLE2 = 0x642;
        public const int CHENHAO_NEED_KING_TITLE3 = 0x643;
        public const int CHENHAO_NEED_HERO_TITLE = 0x644;
        public const int CHENHAO_NEED_HERO_TITLE2 = 0x645;
        public const int CHENHAO_NEED_HERO_TITLE3 = 0x646;
        public const int GOD_BUFFER_ID = 0x411;
        public const int DATA_TYPE_TOP3 = 1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShenYuWarDefs()
        {
        }
    }
}
