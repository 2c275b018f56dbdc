/*
 * A guide that never passes its check and does nothing when run.
 */
namespace task_guide
{
    class NopGuide : GuideBase
    {
        protected override bool OnCheck()
        {
            return false;
        }

        protected override System.Collections.IEnumerator OnRun()
        {
            yield break;
        }
    }
}
