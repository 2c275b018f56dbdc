/*
 * Receives kill notices from the server and turns each packet into an entity. Notices of sort 7
 * become an effect plus a sound; every other notice is queued, and the kill-notice panel is
 * opened. The control field must be set before the first packet arrives. The queue is emptied by
 * ClearNotice and by the control when a scene is left.
 */
using System.Collections.Generic;

public class Notice2Model : Model
{
    public Notice2Control control;
    public Queue<entity.KillNotice> noticeQue = new Queue<entity.KillNotice>();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_NOTICE_KILL_NOTICE, RecvKillNotice, typeof(PackNotice.B2C_NOTICE_KILL_NOTICE));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ClearNotice()
    {
        noticeQue.Clear();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void AddNotice(entity.KillNotice data)
    {
        // Sort 7 is never queued and never opens the panel.
        bool param = data.sort_id == 7;
        
        if (param)
        {
            PluginMM.mainui.PlayEffect(StringCipher.Decrypt("x7ot4LsXcv1ntjF53w6SpKxwHEfnN2MvQ5/DKsQD0wA="), 0);
            SoundManager.PlayUISound(50027,false,false);
            return;
        }
        noticeQue.Enqueue(data);

        control.ShowKillNotice();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void RecvKillNotice(object obj)
    {
        var info = obj as PackNotice.B2C_NOTICE_KILL_NOTICE;
        var data = new entity.KillNotice();

        // The packet's fields are copied into a fresh entity, so the queue holds no packet
        // objects.
        ConvertUtils.CopyProbufFields<PackNotice.B2C_NOTICE_KILL_NOTICE, entity.KillNotice>(info, data);

        AddNotice(data);
    }
}
