public class RoomControl : Control
{
	/// <summary>
	/// 按消息号显示应用消息(飘字)
	/// </summary>
	public void ShowAppMessage(int msg_id, bool must_show)
	{
		BaseMM.notice.ShowTip(Lang.GetString(msg_id.ToString()), false, must_show);
	}
}
