/*
 * Sends a task-accept request for the chosen type, then on the reply copies the returned type into
 * the cached task info and notifies listeners.
 */
using PackJb;


internal partial class JiebiaoModel : Model
{
    // 接受解镖任务
    public void AcceptTask(uint task_type)
    {
        PackJb.C2PKM_JB_TASK_ACCEPT data = new PackJb.C2PKM_JB_TASK_ACCEPT();
        data.type = task_type;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKM_JB_TASK_ACCEPT, data);
    }

    private void ON_PKM2C_JB_TASK_ACCEPT(object obj)
    {
        PackJb.PKM2C_JB_TASK_ACCEPT data = (PackJb.PKM2C_JB_TASK_ACCEPT)obj;

        // Without cached task info the type is dropped, yet listeners are still notified.
        if (_task_info != null)
        {
            _task_info.type = data.type;
        }

        if (EventJiebiaoInfoUpdate != null)
        {
            EventJiebiaoInfoUpdate();
        }
    }

}
