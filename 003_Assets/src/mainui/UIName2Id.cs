namespace mainui
{
    // The names MenuBar_Bottom reads: the child name is itself; Lang keys are not fixed by the code (each is its own name).
    static class UIName2Id
    {
        public const string gp_prompt = "gp_prompt";
        public const string language_taxiao_startting = "language_taxiao_startting";
        public const string label_gp_tip_enter = "label_gp_tip_enter";
        public const string label_gp_tip_prepare = "label_gp_tip_prepare";
        public const string language_taxiao_time = "language_taxiao_time";
        public const string language_taxiao_time_sec = "language_taxiao_time_sec";
        public const string label_lueduo = "label_lueduo";
        public const string label_lueduo2 = "label_lueduo2";
        // DateTime formats of the enter time: another day shows the date too, the same day only the time (plain standard formats)
        public const string action_gp_work_start = "MM-dd HH:mm";
        public const string action_gp_refine_start = "HH:mm";
    }
}
