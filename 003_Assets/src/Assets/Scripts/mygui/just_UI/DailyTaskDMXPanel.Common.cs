// Child names DailyTaskDMXPanel reads from Common: each is the name itself.
public partial class DailyTaskDMXPanel
{
    static class Common
    {
        public const string itembox = "itembox";
    }
}
