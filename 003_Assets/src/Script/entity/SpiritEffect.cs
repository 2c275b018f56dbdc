
/*
 * Holds two EquipAttrEffect objects, m and c, each created along with the instance.
 */
namespace entity
{
    public class SpiritEffect
    {
        public EquipAttrEffect m = new EquipAttrEffect();
        public EquipAttrEffect c = new EquipAttrEffect();
    }
}
