/*
 * Skill row with prof, level, title, intro, a Hashtable of extra effects and a picture id.
 */
namespace entity
{
    using System.Collections;

    public class ShenbingSkillBase
    {
        public int id;
        public int prof;
        public int level;
        public string title;
        public string intro;
        public Hashtable extra_skill_effect;
        public int picture;
    }
}
