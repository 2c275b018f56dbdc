namespace scenario
{
    // Argument names the object / scene commands of TriggerRunner read (each argument name is its own name).
    static class Cmd
    {
        public const string aiType = "aiType";
        public const string anim = "anim";
        public const string camp = "camp";
        public const string change = "change";
        public const string delay = "delay";
        public const string gObj = "gObj";
        public const string mapIcon = "mapIcon";
        public const string movement = "movement";
        public const string obj = "obj";
        public const string prof = "prof";
        public const string sceneId = "sceneId";
        public const string skillIds = "skillIds";
        public const string state = "state";
        public const string tmpSkill_1 = "tmpSkill_1";
        public const string visible = "visible";
    }
}
