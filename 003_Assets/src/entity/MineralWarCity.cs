/*
 * City row with an id, quality, title and an untyped Hashtable of owner gang params.
 */
using System.Collections;

namespace entity
{
    public class MineralWarCity
    {
        public int id;
        public System.Collections.Hashtable owner_gang_params;
        public int quality;
        public string title;
    }
}
