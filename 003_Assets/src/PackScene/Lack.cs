namespace PackScene
{
	/// <summary>
	/// 场景消息 (Hashtable 形式) 的字段号; 名字是混淆后的名字。
	/// 由 SceneModel 的用法: 目标场景id 为 1, 线/空间 为 2, 坐标 x, y 为 3, 4; 其余依次编号。
	/// </summary>
	public enum Lack
	{
		oE93NuCVLd = 1,	// 场景id
		fDhej12LZP = 2,	// 线id / 空间id
		Ctexk1G9B9 = 3,	// x
		Lmb0anGoEm = 4,	// y
		EKbPF80Y93 = 5,	// 场景实例id
		zlShDnNt9N = 6,	// 服务器时间
		eQeD7UiPFv = 7,	// 自己的 aoi id
		Qgi9z2bxik = 8,	// 传送门 aoi id
	}
}
