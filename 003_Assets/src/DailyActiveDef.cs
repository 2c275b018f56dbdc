/// <summary>
/// Integer IDs 1 through 16, one per daily activity; EnterDailyWanfa compares its wanfa_id against
/// these fields in order to choose the scene to enter or the module to open.
/// </summary>
public class DailyActiveDef {
	public static int ArenaType = 1;
	public static int BaowuQiangduoType = 2;
	public static int SlaveType = 3;
	public static int G2v2Type = 4;
	public static int BabelType = 5;
	public static int GangDragon = 6;
	public static int DragonMoney = 7;
	public static int undercity = 8;
	public static int LoversCity = 9;
	public static int GangWar = 10;
	public static int MineralWar = 11;
	public static int HerosWar = 12;
	public static int DHHTollgate = 13;
	public static int Laba = 14;
	public static int GangBoss = 15;
	public static int EventWanfa = 16;
}
