namespace mainui
{
    // Button ids and sprite names of the button bars are the names themselves.
    static class UIName
    {
        public const string btn_voice_world = "btn_voice_world";
        public const string btn_voice_gang = "btn_voice_gang";
        public const string btn_voice_pk = "btn_voice_pk";
        public const string btn_voice_hongbao = "btn_voice_hongbao";
        public const string main_ui_common_path = "main_ui_common/";   // sprite folder, value not fixed by the code
        public const string main_autoplay_open = "main_autoplay_open";
        public const string main_autoplay_close = "main_autoplay_close";
    }
}
