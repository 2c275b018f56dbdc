/*
 * Rune entry whose equality and hashing depend only on ch_equip_id.
 */
namespace entity {
public class RuneItem
{
	// 符文标记
	public int equip_sort_id;
    public int equip_id;
    public int ch_equip_id;

    /// <summary>
    /// Items are equal when ch_equip_id matches, whatever the other fields hold; null or another
    /// type gives false.
    /// </summary>
    public override bool Equals(object other)
    {
        RuneItem item = other as RuneItem;
        return item != null && this.ch_equip_id == item.ch_equip_id;
    }

    public override int GetHashCode()
    {
        return this.ch_equip_id;
    }
	
}
	
}
