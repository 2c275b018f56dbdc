/*
 * Sign row with a day count and three reward Hashtables numbered 1 to 3.
 */
namespace entity
{
    using System.Collections;

    public class SignBase
    {
        public int id;
        public int sign_days;
        public Hashtable rewards_1;
        public Hashtable rewards_2;
        public Hashtable rewards_3;
    }
}
