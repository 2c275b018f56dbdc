/*
 * Per-star record holding a spec_effects list of ints plus top_fc, score and is_tupo.
 */
using System.Collections.Generic;

namespace entity
{
    public class PetEvoEffect
    {
        public int star;
        public List<int> spec_effects;
        public int top_fc;
        public int score;
        public int is_tupo;
    }
}
