// panel_type_id of the operating activities, as OpeActivityPanel switches on them.
public static class OpeActivityPanelType
{
    public const int TASK_WEEK = 48;    // OpeActivityPanel adds TaskWeekLogic for 48
}
