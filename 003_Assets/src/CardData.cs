/// <summary>
/// Plain data holder pairing an ordering value and an index with a used flag.
/// </summary>
public class CardData
{
	public int order_by;
	public int index;
	public bool hasused;
}
