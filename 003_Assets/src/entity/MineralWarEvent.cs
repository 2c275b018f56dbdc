/*
 * Event row: id, title, intro, duration, an untyped Hashtable effect and two effect id strings.
 */
using System.Collections;

namespace entity
{
    public class MineralWarEvent
    {
        public int id;
        public string title;
        public Hashtable effect;
        public int duration;
        public string intro;
        public string effect_id1;
        public string effect_id2;
    }
}
