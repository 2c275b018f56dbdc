/*
 * Fills a UI list with the player's tasks and keeps it current: OnShow and the task model's
 * TaskUpdateEvent both call UpdateUI, which redraws only while visible and fills each row through
 * SetTaskItemData. Each row stores its CharacterTask via mygui_ext.SetData, and OnClick reads that
 * object back from the clicked row to pass it to autoPlay.StartDoTask. The base-record map and
 * task control come from field initializers, which run before the constructor subscribes to the
 * update event.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using entity;
using System.Collections.Generic;

namespace mainui
{
    class TaskLogic : mygui2.UILogic
    {
        //初始化调用逻辑
        protected override void OnShow()
        {
            UpdateUI();
        }

        protected override void OnChange(string id)
        {

        }

        //UI界面关闭时的处理
        protected override void OnHide()
        {
            
        }

        //处理按钮逻辑，判断是哪个按钮并进行相应的操作
        protected override void OnClick(string id)
        {
            // The prefix may appear anywhere in the id, not only at its start.
            if (id.IndexOf(TaskControl.BTN_ITEM_PREFIX) != -1)
            {
                CharacterTask task = mygui_ext.GetData(_cur_sender) as CharacterTask;

                PluginMM.autoPlay.StartDoTask(task);
            }
        }

        //任务更新的回调函数
        private void TaskUpdateEvent()
        {
            UpdateUI();
        }
        //更新界面
        private void UpdateUI()
        {
            // Updates that arrive while hidden are skipped; OnShow calls UpdateUI again, so the
            // list catches up when it opens.
            if(Visible)
            {
                UnityEngine.UI.List list = gameObject.GetComponent<UnityEngine.UI.List>();

                // The list calls SetTaskItemData with a row object and one task from TaskList.
                list.UpdateItems<CharacterTask>(_task_ctrl.model.TaskList, SetTaskItemData);
            }
        }

        private void SetTaskItemData(GameObject go_item, CharacterTask task)
        {
            // Indexes the base-record cache by task_id, so each listed task needs a base record.
            TaskBase bt = _task_base_map[task.task_id];
            mygui_ext.SetData(go_item, task);

            go_item.name = "task_item_" + task.task_id;

            GameObject go = mygui_ext.FindChild(go_item, "Panel_Title", false, true);

            mygui_ext.SetSpriteAndActive(mygui_ext.FindChild(go, "Image_Number", false, true), GetTaskStateIcon(task.status));

            string dstIntro;

            // Status 13 replaces the objective text with the unlock string, built from the task's
            // minimum character level.
            if (task.status == 13)
            {
                dstIntro = HtmlUtils.SetColor(Lang.GetString("unlock", bt.character_level_min), TextStyleId.BlackDownBorderN0003);
            }
            else
            {
                dstIntro = TaskUtils.FormatTaskDstIntro(bt, task);
            }

            // Sort ids 1 to 3 put a coloured label in front of the text; any other id leaves it
            // unprefixed. For example, sort id 1 yields the coloured "（main_task string）" followed
            // by the intro.
            if (bt.task_sort_id == 1)
            {
                dstIntro = HtmlUtils.SetColor("（" + Lang.GetString("main_task") + "）", TextStyleId.BlackDownBorderN0023) + dstIntro;
            }
            else if (bt.task_sort_id == 2)
            {
                dstIntro = HtmlUtils.SetColor("（" + Lang.GetString("daily_carve") + "）", TextStyleId.BlackDownBorderN0023) + dstIntro;
            }
            else if (bt.task_sort_id == 3)
            {
                // For sort id 3, the language id picks which of three label strings is used.
                if (BuilderConfig.lang_id == "lang_a")
                {
                    dstIntro = HtmlUtils.SetColor("suit_prefix_a", TextStyleId.BlackDownBorderN0023) + dstIntro;
                }
                else if (BuilderConfig.lang_id == "lang_b" || BuilderConfig.lang_id == "lang_c" || BuilderConfig.lang_id == "lang_d" || BuilderConfig.lang_id == "lang_e")
                {
                    dstIntro = HtmlUtils.SetColor("suit_prefix_b", TextStyleId.BlackDownBorderN0023) + dstIntro;
                }
                else
                {
                    dstIntro = HtmlUtils.SetColor("suit_prefix_c", TextStyleId.BlackDownBorderN0023) + dstIntro;
                }
            }

            mygui_ext.SetText(mygui_ext.FindChild(go, "Text_Title", false, true), dstIntro);

            base.ClearEffect(go_item);

            // The icon_main_line child is hidden for statuses 13 and 1 and shown for every other
            // status.
            if (task.status == 13 || task.status == 1)
                mygui_ext.FindChild(go_item, "icon_main_line", false, true).SetActive(false);
            else
                mygui_ext.FindChild(go_item, "icon_main_line", false, true).SetActive(true);
        }

        /// <summary>
        /// Returns the first row, or null when the panel is hidden or the list is empty.
        /// </summary>
        public GameObject GetFirstItem()
        {
            if (Visible)
            {
                UnityEngine.UI.List list = gameObject.GetComponent<UnityEngine.UI.List>();
                return (list.ItemCount > 0) ? list.GetItem(0) : null;
            }
            return null;
        }

        /// <summary>
        /// Maps a task status to a sprite name for the row's Image_Number; statuses other than 1,
        /// 2, 12 and 13 give an empty string.
        /// </summary>
        public string GetTaskStateIcon(int status)
        {
            string tip = "";

            switch (status)
            {
                case 1:
                    tip = "tubiao_keshouli";
                    break;

                case 2:
                    tip = "tubiao_weiwanshan";
                    break;

                case 12:
                    tip = "icon_task_complete";
                    break;

                case 13:
                    tip = "tubiao_yilingqu";
                    break;

                default:
                    tip = "";
                    break;
            }

            return tip;
        }

        private CsvDataCache<int, TaskBase> _task_base_map = DB.TaskBaseMap;
        private TaskControl _task_ctrl = PluginMM.task;

        public TaskLogic()
        {
            _task_ctrl.model.TaskUpdateEvent += TaskUpdateEvent;
        }
    }


}
