/// <summary>
/// Groups a package item record, its equipment base data and a count.
/// </summary>
public class PackageEquipInfo
{
	public entity.ChItemPackage chInfo;
	public entity.EquipBase baseInfo;
	public int num;
}
