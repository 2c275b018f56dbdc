/*
 * Inherits every EquipBase field unchanged and adds no members.
 */
namespace entity
{
	public class EquipCBBase : EquipBase
	{
	}
}
