// 龙印/神兵印的激活条件的类别 (与 __TXT_STAMP_LEVEL_ACTIVATEn 的 n 相同)
public enum DragonActiveType
{
	e_stamp_type_dragon = 4,
	e_stamp_type_shenbin = 5,
	de_stamp = 6,
	ede_star = 7,
}
