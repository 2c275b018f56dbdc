// Border style of the equip box (passed as its strong level).
static class COLOR_BORDER
{
    public const int EEQUIP_BORDER = 0; // value not fixed by the code
}
