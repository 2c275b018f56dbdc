/*
 * Registers RecvGuideInfos for guide-info messages and passes their guides list to
 * control.LoadStatus. SendRsyncGuide sends one guide index.
 */
using PackGuides;

class TaskGuideModel : Model
{
	public TaskGuideControl control;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_GUIDES_INFO, RecvGuideInfos, typeof(M2C_GUIDES_INFO));
    }

    void RecvGuideInfos(object obj)
    {
        var rsp = (M2C_GUIDES_INFO) obj;
        int[] arr = rsp.guides.ToArray();
        control.LoadStatus(arr);
    }

    public void SendRsyncGuide(int idx)
    {
        var req = new C2M_GUIDES_RSYNC_GUIDE();
        // Cast to a byte, so 256 is sent as 0.
        req.idx = (byte)idx;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GUIDES_RSYNC_GUIDE, req);
    }
}
