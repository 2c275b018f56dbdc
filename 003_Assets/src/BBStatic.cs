// 自动对话的静态工具: 日志, 按 id 取主角的任务
static class BBStatic
{
    public static void Log(params object[] args)
    {
        global::Log.LogInfo(string.Join(" ", args));
    }

    public static entity.CharacterTask GetTaskEntity(int task_id)
    {
        return PluginMM.task.model.GetOwnTask(task_id);
    }
}
