/// <summary>
/// Holds only a back-reference to its control and stores no scene data.
/// </summary>
class MoriPreModel : Model
{
    public MoriPreControl control;
}
