/// <summary>
/// 渠道 SDK 回调到游戏 (BaseMM.sdk 实现)
/// </summary>
public interface ISdkCallBack
{
	void LoginSuccess(string account, string token, string pid);
	void LoginOut(string loginout_str);
	void OnDialogResult(string context, int btn_index);
}
