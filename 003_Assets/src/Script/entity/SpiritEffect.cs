
namespace entity
{
    public class SpiritEffect
    {
        public EquipAttrEffect m;
        public EquipAttrEffect c;
    }
}
