// The constants (child names, text keys) of GoddessUpdateLogic that its file no longer holds: their text is
// not in the tree, so each one is the fixed placeholder (numbered).
partial class GoddessUpdateLogic
{
	const string HIDDEN = "<hidden>";

	const string sContentBottom = HIDDEN + "1";
	const string sContentTop = HIDDEN + "2";
	const string sGodEffectIndex = HIDDEN + "3";
	const string sGodLevelIndex = HIDDEN + "4";
	const string sGodNameIndex = HIDDEN + "5";
	const string sGodNextEffectIndex = HIDDEN + "6";
	const string sHeadList = HIDDEN + "7";
	const string sHeadRedFlagPre = HIDDEN + "8";
	const string sInSufficientDesc = HIDDEN + "9";
	const string sItemNamePre = HIDDEN + "10";
	const string sItemNumIndex = HIDDEN + "11";
	const string sItemnumPostfix = HIDDEN + "12";
	const string sLevelArrow = HIDDEN + "13";
	const string sLogHaveItem = HIDDEN + "14";
	const string sLogNeedNum = HIDDEN + "15";
	const string sLogRequireItem = HIDDEN + "16";
	const string sNumSeparator = HIDDEN + "17";
	const string sRoomName = HIDDEN + "18";
	const string sSelectGodEffectID = HIDDEN + "19";
	const string sSkillBoxIndex = HIDDEN + "20";
	const string sUpdateBtn = HIDDEN + "21";
	const string sUseItemlist = HIDDEN + "22";
	const string sUseItemnum = HIDDEN + "23";
}
