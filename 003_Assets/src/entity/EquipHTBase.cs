namespace entity
{
	/// <summary>
    /// 神器基类
	/// </summary>
	public class EquipHTBase : EquipBase
	{

        public EquipHTBase()
        {
        }
		
	}
}
