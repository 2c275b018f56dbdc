/*
 * Constants for a war mode: four status codes, three sub ids, buffer ids at two scopes, paired
 * scene ids, three score type codes and one title id.
 */
namespace entity
{
    using System.Runtime.CompilerServices;

    public class ShenBeiWarDefs
    {
        /// <summary>
        /// Status codes rise from 0 to 3 through init, prepare, fight and finish.
        /// </summary>
        public const int STATUS_INIT = 0;
        public const int STATUS_PREPARE = 1;
        public const int STATUS_FIGHT = 2;
        public const int STATUS_FINISH = 3;
        /// <summary>
        /// The sub ids are not consecutive: the third skips one value past the second, going from
        /// 0xC352 to 0xC354.
        /// </summary>
        public const int SUBID_SHENBEIWAR1 = 0xC351;
        public const int SUBID_SHENBEIWAR2 = 0xC352;
        public const int SUBID_SHENBEIWAR3 = 0xC354;
        public const int SBW_BUFFERID_BGSB = 0x41E;
        public const int SBW_BUFFERID_SMSB = 0x41D;
        public const int SBW_ROLE_BUFFERID_BGSB = 0x2625A24;
        public const int SBW_ROLE_BUFFERID_SMSB = 0x2625A23;
        /// <summary>
        /// Scene ids come in numbered pre and war pairs. In the second pair the war id is the lower
        /// one, 0x15FA9 against 0x15FAA, which differs from pairs 1 and 3.
        /// </summary>
        public const int pre_scene_id1 = 0x15FA7;
        public const int war_scene_id1 = 0x15FA8;
        public const int pre_scene_id2 = 0x15FAA;
        public const int war_scene_id2 = 0x15FA9;
        public const int pre_scene_id3 = 0x15FAD;
        public const int war_scene_id3 = 0x15FAE;
        public const int SCORE_TYPE_ROLE_BIG = 1;
        public const int SCORE_TYPE_ROLE_SMALL = 2;
        public const int SCORE_TYPE_RED_NAME = 3;
        public const int SHENBEIWAR3_VIRTUAL_TITLE = 0x640;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShenBeiWarDefs()
        {
        }
    }
}
