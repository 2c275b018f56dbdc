namespace task_guide {
    using mygui2;

    // 引导点击时算出要点击的控件 id
    internal delegate string GetCompIdFunc(GuideBase guide, UILogic logic, ClickInfo info);
}
