namespace mygui2
{
	/// <summary>
	/// UIChain 中的一个显示单元 (SimplePanel, GameBase 的 MyPanel2)
	/// </summary>
	public interface IPanel
	{
		PanelInfo info { get; }
		int depth { get; }
		int thickness { get; }
		bool ignore_hide_ui { get; }
		bool mouseEnabled { get; }
		ShowMode showMode { get; }
		HideFlag hideFlag { get; }
		float hideAlpha { get; }
		float selfAlpha { get; }
		void OnClickBelow(string btn_id);
		bool OnPressBack();
	}
}
