/*
 * Row with both a single pre_qiyue_id and a pre_qiyue_ids array, a cond Hashtable, result fields,
 * price, desc and order_by.
 */
namespace entity
{
    using System.Collections;

    public class ShouhunShopQiyue
    {
        public int id;
        public int pre_qiyue_id;
        /// <summary>
        /// This array is null until assigned, which is not the same as empty.
        /// </summary>
        public int[] pre_qiyue_ids;
        public int type_id;
        public int srv_sort_id;
        public int pet_weight;
        public int pet_sort_id;
        public Hashtable cond;
        public int result_pet_aptitude;
        public int result_goddess;
        public int result_yalong;
        public int yalong_id;
        public int price;
        public string desc;
        public int order_by;
    }
}
