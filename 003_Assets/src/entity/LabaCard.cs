/*
 * Plain record of one card's id, sort id, score and two picture names.
 */
namespace entity
{
    using UnityEngine;

    public class LabaCard
    {
        public int id;
        public int sort_id;
        public int score;
        public string pic;
        public string goddess_pic;
    }
}
