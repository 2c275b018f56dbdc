namespace task_guide {
    using UnityEngine;

    // 引导列表选择时返回要提示的列表项, 没有时返回 null
    internal delegate GameObject GetListItemHandler(UnityEngine.UI.List list);
}
