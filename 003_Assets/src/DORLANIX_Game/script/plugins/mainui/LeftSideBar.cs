namespace mainui
{
    using System.Runtime.CompilerServices;

    internal class LeftSideBar : MainUIPanelBase
    {
        public TaskLogic task_logic;
        public DailyTaskBarLogic daily_task_bar_logic;
        public LimitTaskBarLogic limittaskLogic;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPreShow(MainUIMode ui_mode, MainButtonMode btn_mode)
        {
            this.task_logic.LocalVisible = (ui_mode & MainUIMode.TaskBar) != 0;
            this.daily_task_bar_logic.LocalVisible = (ui_mode & MainUIMode.TaskBar) != 0;
            this.limittaskLogic.LocalVisible = (ui_mode & MainUIMode.TaskBar) != 0;
        }
    }
}
