namespace mygui2
{
    // Child names shared by the common panels: each is the name itself.
    public static class CommonDef
    {
        public const string PanelHasTitleBG = "PanelHasTitleBG";
    }
}
