/// <summary>
/// Static integer IDs 1 through 10, one per named activity, for comparison against an activity's
/// integer id.
/// </summary>
public class WanFaBlessDef {
	public static int GangBattle = 1;
	public static int EmpireWar = 2;
	public static int G3V3 = 3;
	public static int BossHome = 4;
	public static int HeroWay = 5;
	public static int ShenYuWar = 6;
	public static int FinalWar = 7;
	public static int ShengBeiWar = 8;
	public static int JunBeiWar = 9;
	public static int Fuzhan = 10;
}
