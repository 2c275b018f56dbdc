namespace mygui2
{
	/// <summary>
	/// 界面的显示方式: 模态界面挡住下面的点击 (UIChain.InitMouseEnabled), 返回键只发给顶层的模态界面
	/// </summary>
	public enum ShowMode
	{
		Normal = 0,			// 普通, 只有控件可点击
		default_mode = Normal,
		Modal,				// 模态, 整个界面挡住点击
		ModalDialog = Modal,
		GlobalModal = Modal,
		ModalEffect,		// 模态, 带显示效果
		like_alert = ModalEffect,
		Effect,				// 只是效果, 不可交互
		Block,				// 不接收点击
		ReplaceCurrent,		// 全屏界面, 替换当前界面
		Fullscreen = ReplaceCurrent,
		UnloadBeforeShow,	// 显示前先卸载其它资源
	}
}
