class OldPlayerControl : Control
{
    public OldPlayerModel model = new OldPlayerModel();

    public override void OnAppInit()
    {
    }
}
