/*
 * Finds the first record in DB.SpiritUpgradeBaseList whose level and spirit_sort_id both match the
 * arguments, and returns null when no record matches.
 */
using System.Collections.Generic;
using System.Linq;
using entity;

public static class PetStrongUtils
{
    public static SpiritUpgradeBase GetSpiritUpgradeBase(int level, int sprite_sort_id)
    {
        System.Collections.Generic.List<entity.SpiritUpgradeBase> temp_list;
        SpiritUpgradeBase temp_upgrade = null;

        temp_list = DB.SpiritUpgradeBaseList.Where(x => x.level == level && x.spirit_sort_id == sprite_sort_id).ToList();

        if(temp_list != null && temp_list.Count > 0)
        {
            // If several records match, the one earliest in list order is returned.
            temp_upgrade = temp_list[0];
        }

        return temp_upgrade;
    }
}
