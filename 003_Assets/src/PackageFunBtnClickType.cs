/// <summary>
/// Holds integer codes that name the actions of a package function button. They are const ints
/// rather than an enum, so callers store, pass and compare them as plain int values.
/// </summary>
public class PackageFunBtnClickType
{
	/// <summary>
	/// Zero stands for no function. The codes after it run without gaps from 1 to 32, so each value
	/// is unique.
	/// </summary>
	public const int nullFunc = 0;
	public const int DaojuShiyong = 1;
	public const int BaoShiHeCheng = 2;
	public const int BaoShiXiangQian = 3;
	public const int ExchangeUse = 4;
	public const int ExchangeSell = 5;
	public const int EquipWear = 6;
	public const int EquipWeiYang = 7;
	public const int BaowuShengji = 8;
	public const int BaowuZhuangbei = 9;
	public const int SuiPianHeCheng = 10;
	public const int SuipianChakan = 11;
	public const int PetShengji = 12;
	public const int PetHuanhua = 13;
	public const int WingWear = 14;
	public const int WingMerge = 15;
	public const int FunctionOpen = 16;
	public const int MojieShengxin = 17;
	public const int GaiMing = 18;
	public const int MoneyBoxUse = 19;
	public const int GangRename = 20;
	public const int Avator_strong = 21;
	public const int ChangeSex = 22;
	public const int SpiritShouHu = 23;
	public const int twostarwear = 24;
	public const int fuwen_chuandai = 25;
	public const int guoshi_shengji = 26;
	public const int huanwu_strong = 27;
	public const int zongji_strong = 28;
	public const int storage_quchu = 29;
	public const int CardsChest = 30;
	public const int PetenvEquip = 31;
	/// <summary>
	/// This is the highest code. C# copies const values into the code that uses them, so
	/// renumbering a code means rebuilding every caller.
	/// </summary>
	public const int DragonEquipWear = 32;
}
