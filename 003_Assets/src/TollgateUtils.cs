/*
 * Derives tollgate ids, costs, rewards and progress from static DB tables and the current role.
 * The id and cost helpers are pure arithmetic, while the reward and progress helpers index the DB
 * maps and unpack loosely typed ArrayList data with Convert.ToInt32. Exp and drop filtering also
 * read the role's level and prof from PluginMM.
 */
using System.Collections;
using System.Collections.Generic;
using entity;
using System.Runtime.CompilerServices;

public static class TollgateUtils
{
    		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetTollgateIdByDifficulty(int parent_scene_id, int difficulty)
        {
            // Each difficulty step adds 100 to the parent scene id: parent 1001 gives 1001 at
            // difficulty 1 and 1201 at difficulty 3.
            return parent_scene_id + (difficulty - 1) * 100;
        }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetRaidNeedCdEquipNum(int speed_cd_count)
        {
            // This equals speed_cd_count + 1, so 1 gives 2 and 3 gives 4.
            return 2 + (speed_cd_count - 1);
        }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static List<EquipItem> GetChapterRewardEquips(int chapter_id, int reward_order_by)
        {
            TollgateChapterBase chapter_base = DB.TollgateChapterBaseMap[chapter_id];
            // reward_order_by is 1-based. The selected entry must be an ArrayList, because a null
            // from the as-cast would throw on Count below.
            ArrayList reward_equip_list = chapter_base.rewards[reward_order_by - 1] as ArrayList;

            List<EquipItem> equips = new List<EquipItem>();

            //因排除第一个为类型，最后一个为货币，所以从1跳，-1，再取两位构建物品列表
            for (int i = 1; i < reward_equip_list.Count - 1; i += 2)
            {
                // For [type, 101, 2, 102, 5, money] the loop reads i=1 and i=3, giving equip 101
                // x2 and 102 x5, and stops at i=5.
                EquipItem useItem = new EquipItem();
                useItem.equip_id = System.Convert.ToInt32(reward_equip_list[i]);
                useItem.stack_num = System.Convert.ToInt32(reward_equip_list[i + 1]);
                
                equips.Add(useItem);
            }
                           
            return equips;
        }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetLastPassTollgateId(TollgateChapter chapter)
        {
            TollgateChapterBase chapter_base = DB.TollgateChapterBaseMap[chapter.chapter_id];
            int tollgate_num = chapter_base.tollgate_num;
            int last_id = 0;
            // A full clear, or a positive entry in the last slot of pass_info, returns
            // tollgate_num itself, for example 5 for a five-tollgate chapter.
            if (chapter.is_all_pass == 1)
            {
                last_id = tollgate_num;
            }
            else if (chapter.pass_info.Count >= tollgate_num && chapter.pass_info[tollgate_num - 1] > 0)
            {
                last_id = tollgate_num;
            }
            else
            {
                // Otherwise the result is the 0-based index of the first tollgate whose pass_info
                // entry is missing or not positive. With tollgate_num 5, [1,1,0] gives 2 and
                // [1,1,1] gives 3.
                for (int i = 0; i < tollgate_num; i++)
                {
                    bool pass_done = i < chapter.pass_info.Count ? chapter.pass_info[i] > 0 : false;
                    if (!pass_done)
                    {
                        last_id = i;
                        break;
                    }
                }
            }

            return last_id;
        }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<int, EquipItem> GetTollgateDropRewards(SceneBase scene_base)
        {
            Dictionary<int, EquipItem> drop_map = new Dictionary<int,EquipItem>();
            int prof = PluginMM.role.model.role.prof;
            ArrayList drop_pack_ids = scene_base.drop_pack_ids;
            if (drop_pack_ids == null) return drop_map;

            foreach (object _pack_id in drop_pack_ids)
            {
                int pack_id = System.Convert.ToInt32(_pack_id);
                DropPackBase pack_base = DB.DropPackBaseMap[pack_id];
                
                // Only packs with prof 0 or 10, or the role's own prof, count. Packs without
                // equip_ids are skipped.
                if (pack_base.equip_ids != null && (pack_base.prof == 0 || pack_base.prof == 10|| pack_base.prof == prof))
                {
                    foreach (object _equip_id in pack_base.equip_ids)
                    {
                        int equip_id = System.Convert.ToInt32(_equip_id);
                        EquipItem equip = new EquipItem();
                        // ch_equip_id holds the negated equip id. Keying by equip_id merges an
                        // item found in several packs into one entry of stack 1.
                        equip.ch_equip_id = -equip_id;
                        equip.equip_id = equip_id;
                        equip.stack_num = 1;
                        drop_map[equip_id] = equip;
                    }
                }

            }

            return drop_map;
        }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetTollgatePassExp(SceneBase tollgate_base)
        {
            int per_minite = 5;
            if (tollgate_base.is_boss_tollgate == 1)
            {
                per_minite = 10;
            }
            double world_perc = EntityUtils.GetWorldLevAddExpPerc();
            // The result is level times 60 times the per-minute rate, scaled by the world-level
            // percentage and truncated. For example, level 20 at percentage 1.0 gives 6000 for a
            // normal tollgate and 12000 for a boss tollgate.
            int base_exp = (int)((PluginMM.role.model.role.level * 60) * (per_minite) * world_perc);
            return base_exp;
        }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetNeedConsumeVit(int scene_id)
        {
            return GetNeedConsumeVit(DB.SceneBaseMap[scene_id]);
        }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetNeedConsumeVit(SceneBase scene_base)
        {
            // Boss tollgates cost 10 and all others cost 5.
            return  scene_base.is_boss_tollgate == 1 ? 10 : 5;
        }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetTollgateMaxDifficuity(int chapter_id)
        {
            // Chapter 301 caps at 1, chapter 302 at 2, and every other chapter at 3.
            int can_raid_difficuity = 3;
            if (chapter_id == 301)
            {
                can_raid_difficuity = 1;
            }
            else if (chapter_id == 302)
            {
                can_raid_difficuity = 2;
            }

            return can_raid_difficuity;

        }
}
