using entity;

partial class PetSpriteSelPanel
{
    partial class CLItemData
    {
        public CLItemData(bool is_full, string full_key, ChEquip ch_equip, bool is_full_one)
        {
            this.is_full = is_full;
            this.full_key = full_key;
            this.ch_equip = ch_equip;
            this.is_full_one = is_full_one;
        }
    }
}
