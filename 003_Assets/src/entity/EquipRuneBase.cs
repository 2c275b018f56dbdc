namespace entity
{
	/// <summary>
    /// 宝石基类
	/// </summary>
	public class EquipRuneBase : EquipBase
	{

        public EquipRuneBase()
        {
        }
		
	}
}
