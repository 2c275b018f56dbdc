
/// <summary>
/// Model for the outdoor PK scene whose app-init hook does nothing.
/// </summary>
class OutDoorPkModel : Model
{
    public override void OnAppInit()
    {
    }
}
