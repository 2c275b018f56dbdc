/*
 * Two wangfa ids, 1001 and 1002, whose values also appear in PkserverDataTypeDefs.
 */
namespace entity
{
    public class PkserverWangfaMappingDefs
    {
        public const int WANGFA_ZHUSHEN_FINAWAR = 1001;
        public const int WANGFA_BOSS_HOME = 1002;
    }
}
