namespace PackOutdoor
{
    // 野外当前任务类型（OutdoorModel.CurrentTaskType：1 林维任务，2 劫镖任务）
    public static class TASK_TYPE
    {
        public const int LinWeiTask = 1;
        public const int JBTask = 2;
    }
}
