/*
 * Data type ids as int constants: five in the block 1001 to 1005 plus 10001. Each value is
 * distinct, and because they are const, changing one needs the code that reads it rebuilt.
 */
namespace entity
{
    public class PkserverDataTypeDefs
    {
        public const int DATA_TYPE_CHARM = 1001;
        public const int DATA_LOVERS_EVOKE = 1002;
        public const int DATA_LOVERS_EVOKE_CHOICE = 1003;
        public const int DATA_TYPE_JUNBEI_WAR = 1004;
        public const int DATA_TYPE_MONSTER_EVENT = 1005;
        public const int DATA_TYPE_PKALL_SHENBEI_WAR = 10001;
    }
}
