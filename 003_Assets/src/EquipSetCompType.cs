// How the equip box of a reward shows its count (passed as the least stack number that shows).
static class EquipSetCompType
{
    public const int REWARD_SHOW = 1; // value not fixed by the code
}
