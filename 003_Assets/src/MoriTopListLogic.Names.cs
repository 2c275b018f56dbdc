// 子节点名与文本号: the tree does not hold them, each is named after itself.
// ITEM_NAME_FORMAT: the tab items, whose ids OnChange reads as "<name>_<1..3>".
public partial class MoriTopListLogic
{
    const string RES_DIR = "RES_DIR/";
    const string EMPTY_ROOT = "EMPTY_ROOT";
    const string TOP_ROOT = "TOP_ROOT";
    const string TIME_TEXT = "TIME_TEXT";
    const string ITEM_NAME_FORMAT = "bg_wf_ZY/TabBar_wf_ZY/item_{0}";
    const string PROF_ICON = "PROF_ICON";
    const string NAME_TEXT = "NAME_TEXT";
    const string GANG_TEXT = "GANG_TEXT";
    const string NO_GANG_KEY = "NO_GANG_KEY";
    const string GANG_GO = "GANG_GO";
    const string GUARD_ICON = "GUARD_ICON";
    const string VIP_ICON = "VIP_ICON";
    const string CHECK_ICON = "CHECK_ICON";
    const string KILL_TEXT = "KILL_TEXT";
    const string KILL_SUM_TEXT = "KILL_SUM_TEXT";
    const string KILL_FORMAT = "{0}/{1}/{2}";
    const string SCORE_TEXT = "SCORE_TEXT";
    const string QUESTION_BUTTON = "QUESTION_BUTTON";
}
