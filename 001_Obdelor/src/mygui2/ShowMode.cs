namespace mygui2
{
	/// <summary>
	/// 界面显示方式: Normal 普通, Effect 只做效果不接收点击, Modal 模态 (挡住下面的点击), ModalEffect 模态且带效果;
	/// 其余为 GameBase 界面管理器 (UIManager) 使用的打开方式
	/// </summary>
	public enum ShowMode
	{
		Normal,
		Effect,
		Modal,
		ModalEffect,
		ModalDialog,
		GlobalModal,
		Fullscreen,
		Block,
		Instant,
		HideOther,
		ReplaceCurrent,
		UnloadBeforeShow,
		like_alert,
		default_mode = Normal,
	}
}
