// 神殿的位置 (Believe.sort_id): 角色, 出战宠物, 合体宠物(内), 合体宠物(外); 第 n 个宠物位要有 n 个宠物才开
public static class GoddessPlace
{
	public const int NullPlace = 0;   // 没在神殿里
	public const int RolePlace = 1;
	public const int FightPlace = 2;
	public const int InPlace = 3;
	public const int OutPlace = 4;
}
