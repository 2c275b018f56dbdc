/// <summary>
/// Plain data record pairing an integer id with three position and three angle floats, all public
/// and without logic.
/// </summary>
public class CoinddozerPos
{
	public int equipid;
	public float posx;
	public float posy;
	public float posz;
	public float anglex;
	public float angley;
	public float anglez;
}
