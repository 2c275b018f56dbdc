/// <summary>
/// 渠道 SDK (登录, 支付, 设备信息 ...)
/// </summary>
public interface ISdk
{
	bool IsSupported { get; }

	void initSDK();
	void SetModelCallback(ISdkCallBack callback);
	void Login();
	void ReLogin();
	void Quit(string msg, string cancel, string ok);
	void InitServerId(string server_id);

	void CallSDKFunc(string func, params object[] args);
	string CallSDKFuncString(string func, params object[] args);
	bool CallSDKFuncBool(string func, params object[] args);
	int CallSDKFuncInt(string func, params object[] args);

	NetType GetNetType();
	int GetBattery();
	byte[] getBytes(string fname);
}
