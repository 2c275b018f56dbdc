/*
 * Holds one NPC's data as plain public fields with no logic, so the code that creates an instance
 * sets every value; the using directive is needed only for the Hashtable field.
 */
using System.Collections;

namespace entity
{
    /// <summary>
    /// Fields get no validation, and any reference field left unassigned stays null.
    /// </summary>
    public class NpcBase
    {
        //**NPC ID
        public int id;
        //**名字
        public string nick;
        //**功能名称
        public string function_title;
        //**功能名称缩写
        public string function_abbr;
        //**模型编号
        public int res_id;
        //**NPC说话声音ID
        public int voice_id;
        //**怪物默认等级
        public int ch_level;
        //**所属类型ID
        public int[] npc_sort_ids;

        //**所属类型标题
        public string[] sort_titles;
        //**默认对话内容
        public string default_dialogs;
        //**是否转身对话
        public int is_turn_to;
        // NPC简述
        public string intro;

        //日常任务对话
        public string daily_task_dialog;
        public string tips;
        public int func_open_id;
        // 功能参数
        public int func_param;
        /// <summary>
        /// A non-generic Hashtable, so readers must cast keys and values themselves.
        /// </summary>
        public Hashtable role_appear;
        public float model_times;
    }
}
