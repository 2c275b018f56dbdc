namespace mainui
{
	/// <summary>
	/// 触摸栏上可触摸的对象 (套拓、场景物件等)
	/// </summary>
	internal interface ITouchObj
	{
		// 是否可以触摸
		bool IsReady { get; }

		// 触发, 成功返回 true
		bool Touch();

		// 触摸栏图标资源子 id
		string GetSpriteSubId();

		// 触摸栏特效 id, 没有时为 null
		string GetEffectId();
	}
}
