// Names DHHTollgateControl finds in the drops panel: DHHTollgateDropsPanel names each drop "Item/" + equip_id.
static class ConstDefineGM2
{
    public const string DropItemIconName = "Item/";
}
