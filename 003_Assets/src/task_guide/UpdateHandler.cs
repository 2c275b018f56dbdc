namespace task_guide {
    // 引导点击等待期间每帧调用
    internal delegate void UpdateHandler(ClickInfo info);
}
