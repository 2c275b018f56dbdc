// GuiAppearRoom 怎样摆摄像机看模型: 不看, 看全身, 看上半身, 由调用者自己摆 (锁定视角)
public enum AppearViewType
{
	None,
	All,
	UpHalf,
	Custom,
}
