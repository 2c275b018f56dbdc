namespace entity
{
	/// <summary>
    /// 代办通知
	/// </summary>
	public class FcNotifyDb
	{
		// 唯一ID   
		public int   id;
		// 角色ID", cid)
		public int   cid;
		// 类型", notify_type)
		public int   notify_type;
		// 参数", param)
		public string   param;
	}
}
