/// <summary>
/// Plain data holders with no behavior: a generic one-field box, and three hp_ fields paired with
/// three max_hp_ fields, all long.
/// </summary>
class TValue<T>
{
	public T value;
}

public class ObjHpInfo
{
	public long hp_in;
	public long hp_mid;
	public long hp_out;
	public long max_hp_in;
	public long max_hp_mid;
	public long max_hp_out;
}
