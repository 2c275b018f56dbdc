namespace mygui2
{
	/// <summary>
	/// 可显示/隐藏的界面 (Control.ShowPanel / HidePanels)
	/// </summary>
	public interface IShow
	{
		void Show();
		void Hide();
		bool IsShow { get; }
	}
}
