/*
 * Subclass of EquipBase whose only own member is an empty constructor.
 */
namespace entity
{
	/// <summary>
    /// 战灵基类
	/// </summary>
	public class EquipSpiritBase : EquipBase
	{

        public EquipSpiritBase()
        {
        }
		
	}
}
