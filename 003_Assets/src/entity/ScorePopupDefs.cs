/*
 * Holds compile-time constants for a score popup: an open flag value, a cooldown, a level range,
 * start and end times kept as text, two option codes and a run of node codes. It also has two
 * untyped instance fields. Constants are copied into calling code when that code compiles, so
 * changing one means rebuilding that code.
 */
namespace entity
{
    public class ScorePopupDefs
    {
        public const int POPUP_OPEN_VALUE = 1;
        public const int POPUP_CD = 0x0003F480;
        public const int POPUP_LEVEL_BEGIN = 10;
        /// <summary>
        /// Whether this range includes its end values is not fixed here.
        /// </summary>
        public const int POPUP_LEVEL_END = 300;
        public const string POPUP_TIME_BEGIN = "2016-10-19 00:00:00";
        public const string POPUP_TIME_END = "2016-10-22 00:00:00";
        public const int SCOREPOPUP_OPTIONS_VERY_GOOD = 1;
        public const int SCOREPOPUP_OPTIONS_GOOD = 2;
        /// <summary>
        /// The node codes run without gaps from 0 to 15, so there are sixteen of them.
        /// </summary>
        public const int SCOREPOPUP_NODE_AUTO_OPEN = 0;
        public const int SCOREPOPUP_NODE_CONI_DOZER = 1;
        public const int SCOREPOPUP_NODE_DAOJJ_TOP = 2;
        public const int SCOREPOPUP_NODE_DAOJJ_BAOXIANG = 3;
        public const int SCOREPOPUP_NODE_LINWEI = 4;
        public const int SCOREPOPUP_NODE_ZUOQI = 5;
        public const int SCOREPOPUP_NODE_ZADAN = 6;
        public const int SCOREPOPUP_NODE_JISHA = 7;
        public const int SCOREPOPUP_NODE_MOJIE = 8;
        public const int SCOREPOPUP_NODE_BOSS_TOP = 9;
        public const int SCOREPOPUP_NODE_BOSS_BAOXIANG = 10;
        public const int SCOREPOPUP_NODE_DASHATESHA = 11;
        public const int SCOREPOPUP_NODE_GOLLGATE = 12;
        public const int SCOREPOPUP_NODE_ARENA = 13;
        public const int SCOREPOPUP_NODE_JINSE = 14;
        public const int SCOREPOPUP_NODE_FUDAN = 15;
        /// <summary>
        /// Both fields are typed as object, so any reader must cast them; they stay null until set.
        /// </summary>
        public object url_map;
        public object gifts;
    }
}
