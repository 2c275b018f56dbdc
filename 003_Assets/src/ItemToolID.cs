// Counter ids of tool items. Value not fixed by the code.
public static class ItemToolID
{
    public const int ITEM_LINWEI_DYE = 200;   // 染色瓶 (linwei dye) counter; distinct from the literal counter ids in the code
}
