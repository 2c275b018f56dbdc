namespace mainui
{
    // Button ids and sprite names of the button bars. The voice buttons are the ones ButtonBar_Base binds:
    // "btn_" + the MainButtonMode name in lower case.
    static class UIName
    {
        public const string btn_voice_world = "btn_voiceworld";
        public const string btn_voice_gang = "btn_voicegang";
        public const string btn_voice_pk = "btn_voicepkall";
        public const string btn_voice_hongbao = "btn_voicehongbao";
        public const string main_ui_common_path = "main_ui_common/";   // sprite folder, value not fixed by the code
        public const string main_autoplay_open = "main_autoplay_open";
        public const string main_autoplay_close = "main_autoplay_close";
    }
}
