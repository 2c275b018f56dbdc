/// <summary>
/// Groups three resource ids as public int fields, each 0 until set.
/// </summary>
public class PetShengeResIds
{
	public int shenwu_res_id;
	public int yushi_res_id;
	public int shengyi_res_id;
}
