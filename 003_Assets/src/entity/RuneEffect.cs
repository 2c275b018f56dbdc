
/*
 * Holds rune effect state in three int fields, level, exp and texp, plus two Effects objects. Each
 * RuneEffect creates its own Effects, so instances start out not sharing them.
 */
namespace entity {
    public class RuneEffect
    {

        /**
         * int
         */
        public int level;


        /**
         * int
         */
        public int exp;
        // 前等级的最小经验
        public int texp;
        // 次要效果值
        public Effects sub_effect_values = new Effects();
        // 附加效果值
        public Effects addi_effect_values = new Effects();

        
    }
}
