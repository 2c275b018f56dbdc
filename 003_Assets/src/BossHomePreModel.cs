/// <summary>
/// Model holding a public reference to a BossHomePreControl.
/// </summary>
internal class BossHomePreModel:Model
{ 
   public BossHomePreControl control;
}
