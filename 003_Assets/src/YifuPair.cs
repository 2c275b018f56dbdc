/// <summary>
/// Plain data records pairing ids with counts, plus a name.
/// </summary>
public class YifuPair{
	public int id;
	public int times;
}
public class ZishiPair{
	public int zishiid;
	public int times;
}

public class ZishiInfo {
	public string zishiname;
}
