/*
 * Open and closed flags 1 and 2, and four quality levels whose constant names carry their own
 * values 3, 6, 8 and 10.
 */
namespace entity
{
    public class LoverRingDefs
    {
        public const int LOVER_RING_CLOSED = 2;
        public const int LOVER_RING_OPEN = 1;
        public const int LOVER_RING_QUIALITY_10 = 10;
        public const int LOVER_RING_QUIALITY_3 = 3;
        public const int LOVER_RING_QUIALITY_6 = 6;
        public const int LOVER_RING_QUIALITY_8 = 8;
    }
}
