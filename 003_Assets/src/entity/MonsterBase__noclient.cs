/*
 * Carries one public integer field, drop_pack_ids, and nothing else.
 */
namespace entity
{
    public class MonsterBase__noclient
    {
        public int drop_pack_ids;
    }
}
