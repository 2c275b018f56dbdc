/*
 * Record tying a pet_id to equip and pet id lists, with equality decided by title alone.
 */
using System.Collections.Generic;

namespace entity
{
    public class PetYuanfenBase
    {
        public int pet_id;
        public List<int> baowu_equip_ids;
        public List<int> fate_pet_ids;
        public string title;
        public Effects effects;
        public double jieshu_multi;

        /// <summary>
        /// Equal when other is a PetYuanfenBase with the same title, even if pet_id or the lists
        /// differ; null or another type gives false. List Contains and Remove therefore match by
        /// title.
        /// </summary>
        public override bool Equals(object other)
        {
            PetYuanfenBase otherBase = other as PetYuanfenBase;
            return otherBase != null && title == otherBase.title;
        }
    }
}
