namespace task_guide {
    using UnityEngine;
    using mygui2;

    // 引导点击时找出要点击的控件
    internal delegate GameObject GetCompFunc(GuideBase guide, UILogic logic, ClickInfo info);
}
