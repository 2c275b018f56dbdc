namespace mainui
{
    // Lang keys and texts of ButtonBar_TopLeft: not fixed by the code, each is its own name.
    static class StringConstantCollection
    {
        public const string PLAY = "PLAY";
        public const string PLAY_RIGHT_NOW = "PLAY_RIGHT_NOW";
        public const string REAL_NAME = "REAL_NAME";
        public const string REALNAME_ANTIADDICTION_TIP = "REALNAME_ANTIADDICTION_TIP";
        public const string SAFE_MODE_OPEN = "SAFE_MODE_OPEN";
        public const string SAFE_MODE_CLOSE = "SAFE_MODE_CLOSE";
    }
}
