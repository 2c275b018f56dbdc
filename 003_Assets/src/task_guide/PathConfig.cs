namespace task_guide
{
    // Resource names of the task guide: each is the name itself.
    static class PathConfig
    {
        public const string ItemTipArrow = "ItemTipArrow";
    }
}
