namespace entity
{
	/// <summary>
    /// 时装珍宝基类
	/// </summary>
	public class EquipZBBase : EquipBase
	{

        public EquipZBBase()
        {
        }
		
	}
}
