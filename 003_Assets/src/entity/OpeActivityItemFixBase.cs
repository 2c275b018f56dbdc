/*
 * Plain data record linking an activity item to its activity, with display texts and an untyped
 * Hashtable.
 */
using System.Collections;

namespace entity
{
    public class OpeActivityItemFixBase
    {
        public int id;
        public int activity_id;
        public string title;
        public string intro;
        public Hashtable fix_ext_value;
    }

}
