/*
 * Subclass of EquipBase that adds nothing beyond an empty parameterless constructor.
 */
namespace entity
{
	/// <summary>
    /// 双星装备基类
	/// </summary>
	public class EquipTowStarBase : EquipBase
	{

        public EquipTowStarBase()
        {
        }
		
	}
}
