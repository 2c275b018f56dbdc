namespace task_guide {
    using mygui2;

    // 引导的 "func" 步骤: 返回 false 时下一帧再调用, 直到返回 true
    internal delegate bool CallFuncHandler(GuideBase guide, UILogic logic, ClickInfo info);
}
