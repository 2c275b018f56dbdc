namespace entity
{
	/// <summary>
    /// 玉连装备基类
	/// </summary>
	public class EquipYLBase : EquipBase
	{

        public EquipYLBase()
        {
        }
		
	}
}
