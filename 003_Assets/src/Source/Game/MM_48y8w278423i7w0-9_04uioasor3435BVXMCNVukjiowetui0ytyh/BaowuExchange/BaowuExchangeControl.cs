using UnityEngine;

/// <summary>
/// 兑换控制
/// </summary>
public class BaowuExchangeControl : Control
{
	/// <summary>
	/// 宝物兑换模型
	/// </summary>
	public BaowuExchangeModel model;

	/// <summary>
	/// 用于初始化应用层Control的接口
	/// </summary>
	public override void OnAppInit()
	{
	}
}
