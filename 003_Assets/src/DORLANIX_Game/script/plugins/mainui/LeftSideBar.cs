/*
 * Builds the left panel of the main UI from three task bar children. Each time the panel is
 * prepared for showing, it sets all three to visible or hidden together by checking for the
 * TaskBar flag in the requested UI mode.
 */
namespace mainui
{
    using System.Runtime.CompilerServices;

    internal class LeftSideBar : MainUIPanelBase
    {
        public TaskLogic task_logic;
        public DailyTaskBarLogic daily_task_bar_logic;
        public LimitTaskBarLogic limittaskLogic;

        // 各栏在界面加载前就有 (OnPreShow 先于显示); 绑定的控件名即字段名 (names not fixed by the code)
        public LeftSideBar() : base(MainUIMode._Combine_LeftPanel)
        {
            task_logic = AddChild<TaskLogic>("task_logic");
            daily_task_bar_logic = AddChild<DailyTaskBarLogic>("daily_task_bar_logic");
            limittaskLogic = AddChild<LimitTaskBarLogic>("limittaskLogic");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPreShow(MainUIMode ui_mode, MainButtonMode btn_mode)
        {
            // Only the TaskBar bit of ui_mode matters here and btn_mode is ignored, so any mode
            // that includes TaskBar shows all three bars.
            this.task_logic.LocalVisible = (ui_mode & MainUIMode.TaskBar) != 0;
            this.daily_task_bar_logic.LocalVisible = (ui_mode & MainUIMode.TaskBar) != 0;
            this.limittaskLogic.LocalVisible = (ui_mode & MainUIMode.TaskBar) != 0;
        }
    }
}
