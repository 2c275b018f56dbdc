/*
 * Fixed values for the card game: four sort id constants from 1 to 4, BX_SCORE, and the progress
 * positions.
 */
namespace entity
{
    using UnityEngine;

    public class LabaDefs
    {
        public object bonus_config;
        public static int[] progress_poses;
        public object progress_pos_2_times;
        public object roulette;
        public const int BX_SCORE = 0x7d0;
        public const int PROGRESS_MAXX = 9;
        public const int SORT_ID_BONUS = 4;
        public const int SORT_ID_HIGH_SCORE = 1;
        public const int SORT_ID_LOW_SCORE = 2;
        public const int SORT_ID_WILD = 3;

        static LabaDefs()
        {
            // The static constructor fills this once, before the first use of a static member; its
            // last entry, 9, equals PROGRESS_MAXX.
            progress_poses = new int[] { 3, 6, 9 };
        }
    }
}
