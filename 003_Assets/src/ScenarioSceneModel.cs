/// <summary>
/// Model subclass that declares only a public ScenarioSceneControl field and no methods.
/// </summary>
class ScenarioSceneModel : Model
{
    public ScenarioSceneControl control;

   
}
