namespace scenario
{
    /// <summary>
    /// 触发器命令的参数名 (TriggerBase.GetArg 等), 与各 TriggerRunner 里直接写的参数名一致 ("obj_id", "name", "phase_id")
    /// </summary>
    public static class GetArgNames
    {
        public const string OBJ_ID = "obj_id";
        public const string OBJ_NAME = "name";
        public const string PHASE_ID = "phase_id";
        public const string POS = "pos";
        public const string ROTATION = "rotation";
        public const string TEXT = "text";
        public const string GET_ARG_VAR = "var";   // 取变量的参数, 不算临时参数
    }
}
