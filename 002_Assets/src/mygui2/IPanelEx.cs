namespace mygui2
{
	/// <summary>
	/// 带显示效果, 可被 Control 管理的界面
	/// </summary>
	public interface IPanelEx : IPanel, IShow
	{
		ShowEffect showEffect { get; }
		void PlayHide();
	}
}
