/*
 * Holds a back-reference to FightCountControl; init does nothing.
 */
using entity;

public class FightCountModel : Model
{
	public FightCountControl control;

	public override void OnAppInit()
	{
	}
}
