namespace task_guide
{
    class NopGuide : GuideBase
    {
        protected override bool OnCheck()
        {
            return false;
        }
    }
}
