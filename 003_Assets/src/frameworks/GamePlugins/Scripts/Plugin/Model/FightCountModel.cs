using entity;
using protobuf;

public class FightCountModel : Model
{
	public FightCountControl control;

	public override void OnAppInit()
	{
	}
}
