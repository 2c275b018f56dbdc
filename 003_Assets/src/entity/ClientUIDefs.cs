/*
 * Ids 1 to 4 for four client UI panels, declared out of numeric order.
 */
namespace entity
{
    public class ClientUIDefs
    {
        public const int UI_ID_PET = 1;
        public const int UI_ID_TRADE = 4;
        public const int UI_ID_EQUIP_STRONG = 2;
        public const int UI_ID_SKILL = 3;
        public ClientUIDefs()
        {
        }
    }
}
