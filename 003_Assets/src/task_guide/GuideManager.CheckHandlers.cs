/*
 * Holds static callbacks for a step-by-step guide system. Predicates decide whether a guide step
 * applies. State callbacks choose which mask id to enable on the running guide through SetMask.
 * Finders return the GameObject to point at, and update routines scroll a list and click the
 * matching entry. Callbacks receive the guide as pc, the panel as p and sometimes extra info, all
 * typed as object and cast with as, so each one depends on being handed the types it casts to. The
 * static constructor prepares a log list of up to 200 entries and a Task before any callback runs.
 */
using mygui2;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace task_guide
{
    internal static partial class GuideManager
    {
        /// <summary>
        /// Runs once, before the first use of any static member of GuideManager, so the log list
        /// and task exist before any callback can reach them.
        /// </summary>
        static GuideManager()
        {
            _log_list = new MaxSizeList<string>(200);
            _task = new Task(true);
        }

        /// <summary>
        /// 跳子线的示例
        /// </summary>
        /// <param name="pc"></param>
        /// <param name="p"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        static bool SelectSubline(object pc, object p, object info)
        {
            (p as WanfaMainPanel)._subline_logic.SelectSubline(30101);

            // p must be a WanfaMainPanel; any other object makes the as-cast yield null and the
            // call throw before this return is reached.
            return true;
        }


        /// <summary>
        /// 自动玩进程 相关的判别函数
        /// </summary>
        /// <param name="pc"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        static bool AutoPlay_CheckValid(object pc, object p)
        {
            // pc is cast both to GuideBase here and to PanelClick below, so the guide object
            // passed in has to be both.
            GuideBase guide = pc as GuideBase;
            // A running guide that has gone without a run for over 6 seconds gets its click
            // replayed. For example, time_last_run 10 and Time.time 16.5 give 6.5 > 6, so OnClick
            // fires and false is returned.
            if (guide.is_runing && (Time.time - guide.time_last_run) > 6f)
            {
                (pc as PanelClick).OnClick();
                return false;
            }

            // Outside scene auto play the step is valid; during it the guide is completed manually
            // and reported invalid.
            if (!PluginMM.autoPlay.IsScenePlay)
            {
                return true;
            }

            guide.SetComplete_Manual();
            return false;
        }

        /// <summary>
        /// 正在连战状态的配置
        /// 
        /// 批量连战 p = TollgateRaidPanel  (任务-》玩法-》连战-》批量）
        /// </summary>
        /// <param name="pc"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        static GameObject LianZhan_FindBatchButton(object pc, object p, object info)
        {
            // A negative index means no usable batch button, so null is returned and nothing is
            // highlighted.
            int level = (p as TollgateRaidPanel).GetValidLianZhanButtonIndex();
            if (level < 0)
            {
                return null;
            }

            // The button index is inserted into the name pattern, so the finder targets the same
            // button index that LianZhan_GetState reads.
            string name = string.Format(Global.NAME_LIANZHAN_0X_01_BUTTON, level);
            GameObject ret = (p as UILogic).FindChild(name, false, true);
            return ret;
        }
        static bool LianZhan_GetState(object pc, object p, object info)
        {
            // Uses the same index query as LianZhan_FindBatchButton, so the mask chosen here
            // matches the button that finder returns.
            int level = (p as TollgateRaidPanel).GetValidLianZhanButtonIndex();
            if (level < 0)
            {
                return false;
            }

            // Index 0 enables mask 2 and any positive index enables mask 1; a negative index
            // returns false above without touching any mask.
            if (level == 0)
            {
                (pc as GuideBase).SetMask(2, true);
            }
            else
            {
                (pc as GuideBase).SetMask(1, true);
            }

            return true;
        }



        /// <summary>
        /// 判断何时检查是否是神语图
        /// </summary>
        /// <param name="is_runing"></param>
        /// <returns></returns>
        static bool ShenYu_1_CheckHandler(bool is_runing)
        {
            bool ret = true;
            // While the guide is running the check always passes; otherwise it passes only when
            // the player has no goddess yet.
            if (!is_runing)
            {
                bool has_goddess = PluginMM.goddess.model.HasGoddess();
                ret = !has_goddess;
            }
            return ret;
        }


        /// <summary>
        /// 判断何时检查是否是神语图
        /// </summary>
        /// <param name="is_runing"></param>
        /// <returns></returns>
        static bool ShenYu_2_CheckHandler(bool is_runing)
        {
            bool ret = true;
            if (!is_runing)
            {
                // Called with is_runing false, ShenYu_1_CheckHandler returns !has_goddess, and
                // negating it gives has_goddess. So this step passes when running or when a
                // goddess is owned, the opposite of step 1 when not running.
                bool is_task_got = ShenYu_1_CheckHandler(is_runing);
                ret = !is_task_got;
            }

            return ret;
        }

        /// <summary>
        /// 先祀掌门
        /// </summary>
        /// <param name="pc"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        static bool XianQiang_GetState(object pc, object p, object info)
        {
            GameObject src = (p as UILogic).FindChild(Global.NAME_GUIDE_XIANQIANG, false, true);
            bool active = src.activeSelf;
            (pc as GuideBase).SetMask(1, active);
            return true;
        }

        /// <summary>
        /// 判断是否为不带装备状态
        /// </summary>
        /// <param name="pc"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        static bool BetterEquip_NoAnyEquip(object pc, object p)
        {
            bool have_equip = PluginMM.equipBarControl.IsDressZhbei();
            // True only when IsDressZhbei reports nothing equipped.
            return !have_equip;
        }

        /// <summary>
        /// 奇石
        /// 
        /// 确实有奇石 按钮mask为1
        /// </summary>
        /// <param name="pc"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        static bool QiShi_CheckRenMing(object pc, object p, object info)
        {
            bool has_qishi = PluginMM.qishi.model.qishiFlag;
            uint mask_id;
            // With the qishi flag set, mask 1 is enabled; without it, mask 2 is enabled. Either
            // way the state call returns true.
            if (has_qishi)
            {
                mask_id = 1;
            }
            else
            {
                mask_id = 2;
            }
            (pc as GuideBase).SetMask(mask_id, true);
            return true;
        }

        /// <summary>
        /// 寻宝的活动开启
        /// </summary>
        /// <param name="pc"></param>
        /// <param name="p"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        static GameObject DuoBao_FindEmptyPos(object pc, object p, object info)
        {
            return (p as PetBaowuChipMainPanel).FindCanQiangDuoItem();
        }

        /// <summary>
        /// 寻宝的活动开启
        /// </summary>
        /// <param name="pc"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        static bool DuoBao_CantHeCheng(object pc, object p)
        {
            // Shares FindCanQiangDuoItem with DuoBao_FindEmptyPos, so this predicate is true
            // exactly when that finder would return an item.
            var item = (p as PetBaowuChipMainPanel).FindCanQiangDuoItem();
            if (item == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// 绝尉升级
        /// </summary>
        /// <param name="pc"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        static bool JueWei_CheckState(object pc, object p, object info)
        {
            bool can_upgrade = PluginMM.target.model.CanLevelUp();
            uint id;
            // Same pattern as QiShi_CheckRenMing: mask 1 when CanLevelUp is true, mask 2
            // otherwise.
            if (can_upgrade)
            {
                id = 1;
            }
            else
            {
                id = 2;
            }
            (pc as GuideBase).SetMask(id, true);
            return true;

        }

        /// <summary>
        /// 绝尉能否升级
        /// </summary>
        /// <param name="pc"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        static bool JueWei_CanUpgrade(object pc, object p)
        {
            return PluginMM.target.model.CanLevelUp();
        }


        /// <summary>
        /// 宠物竹谱，一阶隐藏等级上去之后出现的
        /// </summary>
        /// <param name="pc"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        static bool ZhuPu_IsFreeOrMaster(object pc, object p)
        {
            // slave_type 0 or 1 gives true and 2 gives false. Values outside 0 to 2 give false
            // here and in ZhuPu_IsSlave alike.
            int stype = PluginMM.slave.model.Slaveinfo.slave_type;
            bool ret;
            if (stype == 0)
            {
                ret = true;
            }
            else
            {
                ret = stype == 1;
            }
            return ret;
        }

        /// <summary>
        /// 弟子状态 孝敬师傅
        /// </summary>
        /// <param name="pc"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        static bool ZhuPu_IsSlave(object pc, object p)
        {
            int type = PluginMM.slave.model.Slaveinfo.slave_type;
            // Only slave_type 2 passes, which is exactly the value ZhuPu_IsFreeOrMaster rejects
            // among 0 to 2.
            return type == 2;
        }


        /// <summary>
        /// 判别领纬是否发布
        /// </summary>
        /// <param name="pc"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        static bool LinWei_HasTask(object pc, object p)
        {
            return (p as OutdoorTaskPanel).HasLinweiTask();
        }

        /// <summary>
        /// 领纬是否可以前往
        /// </summary>
        /// <param name="pc"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        static bool LinWei_CanClickGoTo(object pc, object p)
        {
            return true;
        }

        static bool BaoWu_UpgradeNoItem(object pc, object p)
        {
            bool ret = (p as PetZhRongMainPanel).baowu_upgrade_logic.IsEmptyCailiaoBox();
            return ret;
        }
        static bool BaoWu_SelectCanUpgrade(object pc, object p, object info)
        {
            bool ret = (p as PetZhRongMainPanel).baowu_upgrade_logic.findAndSelHasBWCPet();
            return ret;
        }

        static bool Pet_EatNoItem(object pc, object p)
        {
            bool ret = (p as PetMainPanel).pet_upgrade_logic.IsEmptyCailiaoBox();
            return ret;
        }

        /// <summary>
        /// 寻找具有合体资质的宠物
        /// </summary>
        /// <param name="click"></param>
        static void HuanShou_Heti_Update(object click)
        {
            // Each missing piece (list, qualifying pet, item GameObject, Toggle) ends the update
            // silently, so nothing gets clicked.
            List mhsList = (click as ClickInfo).list;
            if (mhsList == null)
                return;

            entity.ChPet selected = mhsList.GetFirstSelectedData() as entity.ChPet;
            // If the current selection can already merge, the list is left as it is, so repeated
            // updates do not click again.
            if (selected != null && PluginMM.pet.IsEnHeti(selected))
                return;

            entity.ChPet data = PluginMM.pet.GetFirstEnHetiChPet();
            if (data == null)
                return;

            // The list is scrolled to the pet first, and only then is its item looked up and its
            // Toggle clicked.
            mhsList.MoveToItem(data, true, true);
            GameObject item = mhsList.FindItemByData(data);
            if (item == null)
                return;

            Toggle t = item.GetComponent<Toggle>();
            if (t == null)
                return;

            t.MakeClick();
        }

        /// <summary>
        /// 取列表的第一项
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        static GameObject HuanShou_XianJi_GetItem(object list)
        {
            return (list as List).GetFirstItem();
        }

        /// <summary>
        /// 是否已确认献祭
        /// </summary>
        /// <param name="pc"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        static bool HuanShou_Xianji_IsConfirmXianji(object pc, object p)
        {
            return PetXianjiFanhuanPanel.is_confirm_xianji;
        }

        /// <summary>
        /// 判断是否还没有桃花仙子
        /// </summary>
        /// <param name="pc"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        static bool Goddess_ShowGet(object pc, object p)
        {
            // Goddess_ShowGet and Goddess_ShowTaoHao test the same id 101 with opposite results,
            // so exactly one of them is true at any time.
            bool have = PluginMM.goddess.model.HaveGoddess(101);
            return !have;
        }

        /// <summary>
        /// 判断是否已经有桃花仙子
        /// </summary>
        /// <param name="pc"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        static bool Goddess_ShowTaoHao(object pc, object p)
        {
            bool have = PluginMM.goddess.model.HaveGoddess(101);
            return have;
        }

        /// <summary>
        /// 在列表中选中桃花仙子
        /// </summary>
        /// <param name="click"></param>
        static void Goddess_TaoHao_Update(object click)
        {
            List mhsList = (click as ClickInfo).list;
            if (mhsList == null)
                return;

            // The entry to select is the makeup info for goddess 101; without it there is nothing
            // to scroll to.
            ChTaoHaoInfo tao_hao_info = PluginMM.goddess.model.GetGoddessMakeupinfo(101);
            if (tao_hao_info == null)
                return;

            PackGoddess.Goddess data = mhsList.GetFirstSelectedData() as PackGoddess.Goddess;
            if (data != null && data.Equals(tao_hao_info))
                return;

            // Mirrors HuanShou_Heti_Update: scroll to the data, find its item, then click its
            // Toggle.
            mhsList.MoveToItem(tao_hao_info, true, true);
            GameObject item = mhsList.FindItemByData(tao_hao_info);
            if (item == null)
                return;

            Toggle t = item.GetComponent<Toggle>();
            if (t == null)
                return;

            t.MakeClick();
        }


        static GameObject GetTollgateRewardBox(object pc, object p, object info)
        {
            // The reward box index comes from the guide's dyn_arg1, so one callback can serve
            // guides pointing at different boxes.
            int index = (pc as GuideBase).dyn_arg1;
            GameObject ret = (p as TollgateMainPanel).GetRewardBox(index);
            return ret;
        }

    }
}
