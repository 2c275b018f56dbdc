/// <summary>
/// Plain data holder for an equipment id, quantity, probability value, index and used flag.
/// </summary>
public class CardReward
{
	public int equipid;
	public int num;
	public int probability;
	public int index;
	public bool hasused;
}
