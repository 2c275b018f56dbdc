namespace entity
{
    /// <summary>
    /// 定义类
    /// </summary>
    public class FcNotifyDefs
    {
		//道具到期
		public  const int NOTIFY_TYPE_TITLE_EXPIRE = 1001;
		//时装到期
		public  const int NOTIFY_TYPE_TITLE_SHIZHUANG = 1002;
		//战马到期
		public  const int NOTIFY_TYPE_TITLE_HOURSE = 1003;
		//小黑屋解封
		public  const int NOTIFY_TYPE_DEVOICE = 1004;
		//武器寄魂
		public  const int NOTIFY_TYPE_QIHUN_WQ = 1005;
		//翼蜂寄魂
		public  const int NOTIFY_TYPE_QIHUN_YF = 1006;
		//家族战千人斩排名被挤下去
		public  const int NOTIFY_TYPE_G_HORSE_SCROE = 1007;
		//家族官职被降l
		public  const int NOTIFY_TYPE_GANG_JOB_DOWN = 1008;
		//擂台赛积分被降l
		public  const int NOTIFY_TYPE_G_HORSE_SCROE_DOWN = 1009;
		//离开家族
		public  const int NOTIFY_TYPE_GANG_LEAVE = 1010;
    }
}
