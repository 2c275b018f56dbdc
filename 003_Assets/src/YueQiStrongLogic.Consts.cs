// The constants (child names, text keys) of YueQiStrongLogic that its file no longer holds: their text is
// not in the tree, so each one is the fixed placeholder (numbered).
partial class YueQiStrongLogic
{
	const string HIDDEN = "<hidden>";

	const string AppearChangeEffectName = HIDDEN + "1";
	const string AppearChangeKey = HIDDEN + "2";
	const string BackAniName = HIDDEN + "3";
	const string BackSceneResName = HIDDEN + "4";
	const string CostCountLangKey = HIDDEN + "5";
	const string CostIconName = HIDDEN + "6";
	const string CostTextName = HIDDEN + "7";
	const string CostTipButtonName = HIDDEN + "8";
	const string DragonGridName = HIDDEN + "9";
	const string ExpFormat = HIDDEN + "10";
	const string ExpSliderName = HIDDEN + "11";
	const string ExpTextName = HIDDEN + "12";
	const string ItemEffectTextName = HIDDEN + "13";
	const string LockedYueqiLog = HIDDEN + "14";
	const string MaxStarTipLangKey = HIDDEN + "15";
	const string NoGoldLangKey = HIDDEN + "16";
	const string NoYueqiInfoLog = HIDDEN + "17";
	const string OpenWeilaiButtonName = HIDDEN + "18";
	const string OpenWeilaiLangKey = HIDDEN + "19";
	const string StrongButtonsName = HIDDEN + "20";
	const string StrongConfirmText = HIDDEN + "21";
	const string StrongCostLangKey = HIDDEN + "22";
	const string StrongLangKey = HIDDEN + "23";
	const string StrongPanelName = HIDDEN + "24";
	const string ToggleIconName = HIDDEN + "25";
	const string ToggleIconPrefix = HIDDEN + "26";
	const string ToggleTitleName = HIDDEN + "27";
	const string TotalAttribButtonName = HIDDEN + "28";
	const string TotalAttribTitleLangKey = HIDDEN + "29";
	const string UpgradeLangKey = HIDDEN + "30";
	const string UpgradeTextName = HIDDEN + "31";
	const string WeilaiButtonName = HIDDEN + "32";
	const string WeilaiHideLangKey = HIDDEN + "33";
	const string WeilaiHideSprite = HIDDEN + "34";
	const string WeilaiShowLangKey = HIDDEN + "35";
	const string WeilaiShowSprite = HIDDEN + "36";
	const string WeilaiTitleName = HIDDEN + "37";
	const string YijianIdleLangKey = HIDDEN + "38";
	const string YijianRunningLangKey = HIDDEN + "39";
	readonly string DragonChangeEffectKey = HIDDEN + "40";
}
