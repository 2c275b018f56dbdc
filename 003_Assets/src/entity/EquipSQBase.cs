namespace entity
{
	/// <summary>
    /// 时装装备基类
	/// </summary>
	public class EquipSQBase : EquipBase
	{

        public EquipSQBase()
        {
        }
		
	}
}
