/// <summary>
/// A model that holds a public reference to its XunLongPreControl.
/// </summary>
class XunLongPreModel : Model
{
    public XunLongPreControl control;
}
