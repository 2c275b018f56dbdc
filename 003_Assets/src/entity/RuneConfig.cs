/*
 * Holds rune settings: two int constants, five object-typed instance fields, and two static
 * Hashtables filled once in the static constructor. One table maps rune suit ids to picture ids.
 * The other maps keys 1 to 5 to nested tables of KeyConfig-keyed settings.
 */
using System.Collections;

namespace entity {
    public class RuneConfig
    {
        // 每1点经验需要的成本金钱
        public const int per_exp_need_silver = 600;
        // 最大附加效果数
        public const int max_addi_effect_num = 4;
        // 次要属性种类组和概率
        public object sub_effect_types_probas;
        // 附加属性种类组
        public object addi_effect_types;
        public object sub_effect_types_probas_v;
        public object sub_effect_types_probas_k;
        public object addi_effect_types_proba_confs;
        /// <summary>
        /// Keys 1 to 5 each map to a nested Hashtable with four KeyConfig keys. Values come back as
        /// object and need casts.
        /// </summary>
        public static Hashtable auto_sel_set_items;
        /// <summary>
        /// Suits 46 to 51 map to pictures 1 to 6, so the picture id is the suit minus 45; for
        /// example, suit 49 gives 4. Any other suit reads as null from the Hashtable indexer.
        /// </summary>
        public static Hashtable rune_suit_2_pic_id;

        /// <summary>
        /// Runs once before the first static field access; reading the const fields alone does not
        /// trigger it.
        /// </summary>
        static RuneConfig() {
            rune_suit_2_pic_id = new Hashtable {
                {47, 2},
                {46, 1},
                {48, 3},
                {49, 4},
                {50, 5},
                {51, 6}
            };
            // The entry for key n stores n under WUXUE_FEN_FA_PHY and {1: 2n-1, 2: 2n} under
            // WUXUE_TYPE_K; for example, key 3 gives {1:5, 2:6}. Keys 3 to 5 pair position 0 with
            // Rune_GH_Hash_Pos, and keys 1 and 2 pair position 1 with Rune_GH_Hash_Con. The
            // initializer uses Add, which throws on a duplicate key.
            auto_sel_set_items = new Hashtable {
                { 5,new Hashtable{{KeyConfig.WUXUE_FEN_FA_PHY, 5},
                                  {KeyConfig.WUXUE_TYPE_K, new Hashtable{{1,9},{2,10}}},
                                  {KeyConfig.WUXUE_TYPE_POS, 0}, 
                                  {KeyConfig.Rune_GP_Hash_Key, KeyConfig.Rune_GH_Hash_Pos} }},
                { 4,new Hashtable{{KeyConfig.WUXUE_FEN_FA_PHY, 4},
                                  {KeyConfig.WUXUE_TYPE_K, new Hashtable{{1,7},{2,8}}},
                                  {KeyConfig.WUXUE_TYPE_POS, 0},
                                  {KeyConfig.Rune_GP_Hash_Key, KeyConfig.Rune_GH_Hash_Pos} }},
                { 3,new Hashtable{{KeyConfig.WUXUE_FEN_FA_PHY, 3},
                                  {KeyConfig.WUXUE_TYPE_K, new Hashtable{{1,5},{2,6}}},
                                  {KeyConfig.WUXUE_TYPE_POS, 0},
                                  {KeyConfig.Rune_GP_Hash_Key, KeyConfig.Rune_GH_Hash_Pos}}},
                { 1,new Hashtable{{KeyConfig.WUXUE_FEN_FA_PHY, 1},
                                  {KeyConfig.WUXUE_TYPE_K, new Hashtable{{1,1},{2,2}}},
                                  {KeyConfig.WUXUE_TYPE_POS, 1}, 
                                  {KeyConfig.Rune_GP_Hash_Key, KeyConfig.Rune_GH_Hash_Con}}},
                { 2,new Hashtable{{KeyConfig.WUXUE_FEN_FA_PHY, 2},
                                  {KeyConfig.WUXUE_TYPE_K, new Hashtable{{1,3},{2,4}}},
                                  {KeyConfig.WUXUE_TYPE_POS, 1},
                                  {KeyConfig.Rune_GP_Hash_Key, KeyConfig.Rune_GH_Hash_Con}}},
            };
        }
    }
}
