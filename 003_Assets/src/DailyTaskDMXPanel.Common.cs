// Child names DailyTaskDMXPanel reads from Common: itembox is a task row's go button, the one DailyTaskPanel.updateTaskItem
// gives the row's task (as DailyTaskPanel's own Image_right).
public partial class DailyTaskDMXPanel
{
    static class Common
    {
        public const string itembox = "Image_right";
    }
}
