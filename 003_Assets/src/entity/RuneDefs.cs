/*
 * Names four rune effect sort ids: 1 sub, 2 addi, 3 sub init and 4 addi init.
 */
namespace entity {
    public class RuneDefs
    {
        public const int RUNE_EFFECT_SORT_ID_ADDI_INIT = 4;
        public const int RUNE_EFFECT_SORT_ID_SUB_INIT = 3;
        public const int RUNE_EFFECT_SORT_ID_SUB = 1;
        public const int RUNE_EFFECT_SORT_ID_ADDI = 2;
    }
}
