/*
 * Three int fields for a ZhanBu record, each starting at 0.
 */
namespace entity
{
    public class ZhanBuDb
    {
        public int zhan_bu_id = 0;
        public int expire_sec = 0;
        public int count = 0;
    }
}
