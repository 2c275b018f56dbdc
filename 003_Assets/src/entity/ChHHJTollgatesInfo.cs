/*
 * Holds one untyped Hashtable named chapters, so its keys and values are not typed.
 */
using System.Collections;

namespace entity
{
    public class ChHHJTollgatesInfo
    {
        public Hashtable chapters;
    }
}
