/// <summary>
/// Model subclass holding a public OutdoorBenfuControl reference and nothing else.
/// </summary>
internal class OutdoorBenfuModel : Model
{
    public OutdoorBenfuControl control;
}
