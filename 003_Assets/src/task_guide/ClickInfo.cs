namespace task_guide {
    using System;
    using UnityEngine;
    using UnityEngine.UI;
    /// <summary>
    /// Plain mutable data holder with no methods or constructor, so every field keeps its default
    /// (null, false or 0) until a caller sets it.
    /// </summary>
    internal class ClickInfo {
        public string cmd;
        public string comp_id;
        public bool auto;
        public string tip_id;
        public ArrowType dir;
        public bool move_to_target;
        public bool lock_input;
        public bool is_down;
        public GetListItemHandler get_item_handler;
        public GetCompIdFunc get_comp_id;
        public GetCompFunc get_comp;
        public CheckValidFunc check_handler;
        public UpdateHandler update_handler;
        /// <summary>
        /// Holds one of two callback slots; the other is the parameterless Action below, and
        /// nothing here decides which one is invoked.
        /// </summary>
        public CallFuncHandler call_func;
        public Action call_func2;
        public bool selected;
        public SelectOption select_opt;
        public bool ignore_no_comp;
        public uint check_mask;
        public int cover_count;  //遮挡
        public Toggle toggle;
        public List list;
    }
}
