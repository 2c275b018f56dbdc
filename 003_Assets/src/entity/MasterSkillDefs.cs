/*
 * Four master values from 1 to 4: role, huangshou, neicen, waicen.
 */
namespace entity
{
    public class MasterSkillDefs
    {
        public const int MASTER_HUANGSHOU = 2;

        public const int MASTER_NEICEN = 3;

        public const int MASTER_ROLE = 1;

        public const int MASTER_WAICEN = 4;
    }
}
