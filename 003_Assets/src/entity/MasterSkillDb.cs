/*
 * Holds skill_ids as an untyped object, so a reader must cast it.
 */
namespace entity
{
    public class MasterSkillDb
    {
        public object skill_ids;
    }
}
