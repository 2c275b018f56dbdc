/*
 * Pet id, role pet id and an untyped ArrayList of sort ids.
 */
using System.Collections;

namespace entity
{
    public class MatchPet
    {
        public int pet_id;
        public System.Collections.ArrayList sort_ids;
        public int role_petid;
    }
}
