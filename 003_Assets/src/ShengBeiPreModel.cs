/// <summary>
/// Model subclass whose only state is a public ShengBeiPreControl reference, left unset by its
/// empty constructor.
/// </summary>
internal class ShengBeiPreModel : Model
{

	public ShengBeiPreControl control;


    public ShengBeiPreModel()
    {
    }
}
