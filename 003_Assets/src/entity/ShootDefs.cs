/*
 * Constants for quality counts, three shoot types and three target qualities, plus an empty
 * constructor.
 */
namespace entity
{
    using System.Runtime.CompilerServices;

    public class ShootDefs
    {
        public const int QUALITY_1_NUM = 8;
        public const int QUALITY_OTHER = 3;
        public const int SHOOT_TYPE_1 = 1;
        public const int SHOOT_TYPE_2 = 2;
        public const int SHOOT_TYPE_3 = 3;
        /// <summary>
        /// The TARGET_QUALITY values 1 to 3 overlap the SHOOT_TYPE values, so the two sets cannot
        /// be told apart by value.
        /// </summary>
        public const int TARGET_QUALITY_1 = 1;
        public const int TARGET_QUALITY_2 = 2;
        public const int TARGET_QUALITY_3 = 3;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShootDefs()
        {
        }
    }
}
