namespace cs
{
    /// <summary>
    /// 物件行为的来源，作为命令名（SetNextCommand / DoCommandNow / PushSimulateCommand 的 name）
    /// </summary>
    public static class action_interface
    {
        public static class CS_ACTION_SOURCE
        {
            public const string PLANT_SKILL_AI = "PLANT_SKILL_AI";
            public const string PETACTION_SUB_MOVE = "PETACTION_SUB_MOVE";
            public const string DROPITEM_IN_POS = "DROPITEM_IN_POS";
            public const string CAIJI_SCENE_ITEM = "CAIJI_SCENE_ITEM";
        }
    }
}
