// 客户端自建对象的 aoi 类型 (client-only aoi types; the server's are entity.AoiObjectType)
public static class ObjAoiType
{
	public const byte Preload = 100;	// 预加载的角色 value not fixed by the code
	public const byte OwnNpc = 101;		// 客户端自己的NPC value not fixed by the code
}
