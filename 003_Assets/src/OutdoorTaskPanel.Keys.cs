// 小地图特效/倒计时的键与特效名 (keys and effect names: the tree does not hold them, each is named after itself)
partial class OutdoorTaskPanel
{
    const string TASK_ARREOW_EFFECT = "TASK_ARREOW_EFFECT";
    const string TIME_DIST_TIPS_TASK = "TIME_DIST_TIPS_TASK";
    const string EFFECT_SUBMIT_TASK = "EFFECT_SUBMIT_TASK";
}
