// PluginMM.hooks: the calls that the task talk scripts of AutoPlayControl make into the game.
class PluginHooks
{
    public class GameFuncs
    {
        // 托管自动检查的回复 (task 42020002): no message of the protocol carries it, so it is traced only
        public void SendTrusteeshipReplyAutoCheck(int task_id, int reply)
        {
            Log.LogInfo("SendTrusteeshipReplyAutoCheck task_id={0} reply={1}", task_id, reply);
        }
    }

    public GameFuncs gf = new GameFuncs();
}
