// The names TaskWeekLogic reads from R: child, sprite and effect names are the names themselves.
// Lang keys, log text and page ids are not fixed by the code: each is its own name.
internal partial class TaskWeekLogic
{
    static class R
    {
        public static class taskWeek
        {
            public const string task_updateTime = "task_updateTime";
            public const string finish_info = "finish_info";
            public const string format_kuaisu = "format_kuaisu";            // Lang key, value not fixed by the code
            public const string score_root = "score_root";
            public const string score = "score";
            public const string bg_ing = "bg_ing";
            public const string cond_text = "cond_text";
            public const string bg = "bg";
            public const string orange = "orange";
            public const string haojiang = "haojiang";
            public const string ui_kuaisurenwu_lingqu = "ui_kuaisurenwu_lingqu";
            public const string ui_iconjianbian1 = "ui_iconjianbian1";
            public const string view_list = "view_list";
            public const string taskname = "taskname";
            public const string info = "info";
            public const string slider = "slider";
            public const string slider_list = "slider_list";
            public const string btn = "btn";
            public const string gotoText = "gotoText";
            public const string receiveText = "receiveText";
            public const string equipItem = "equipItem";
            public const string reward_title = "reward_title";              // Lang key, value not fixed by the code
            public const string reward_cond_format = "reward_cond_format";  // Lang key, value not fixed by the code
            public const string reward_received = "reward_received";        // Lang key, value not fixed by the code
            public const string log_cond = "log_cond";                      // debug log text, value not fixed by the code
            public const string log_score = "log_score";                    // debug log text, value not fixed by the code
            public const string time_text = "time_text";
        }

        public static class buttonwithtext
        {
            public const string box = "box";
        }

        public static class common
        {
            public const string rewardTips = "rewardTips";                  // Lang key, value not fixed by the code
        }

        public static class activity
        {
            public const string panelid_gonggao = "panelid_gonggao";        // page id, value not fixed by the code
        }

        public static class pet
        {
            public const string panel_chukong = "panel_chukong";            // page id, value not fixed by the code
        }

        public static class friends
        {
            public const string panel_friends = "friend";                   // the friend page: FriendControl.ShowPanel's default page id
        }

        public static class gang
        {
            public const string panel_zhaocaijinbao = "panel_zhaocaijinbao"; // page id, value not fixed by the code
        }
    }
}
