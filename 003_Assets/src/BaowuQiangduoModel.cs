/// <summary>
/// Model subclass with a public BaowuQiangduoControl field; its OnAppInit override is empty.
/// </summary>
class BaowuQiangduoModel : Model
{
    public BaowuQiangduoControl control;

    

    public override void OnAppInit()
    {
       
    }
}
