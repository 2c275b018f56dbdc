// 队伍界面的按钮名 (the tree does not hold them, each is named after itself)
partial class TeamControl
{
    public static class Event
    {
        public const string TeamInfoBtnLeaveTeam = "TeamInfoBtnLeaveTeam";
    }
}
