/// <summary>
/// Holds a model reference and does nothing on app init.
/// </summary>
class OldPlayerControl : Control
{
    public OldPlayerModel model;

    public override void OnAppInit()
    {
    }
}
