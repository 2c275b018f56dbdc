// The constants (child names, text keys) of JiaZuLogic that its file no longer holds: their text is
// not in the tree, so each one is the fixed placeholder (numbered).
partial class JiaZuLogic
{
	const string HIDDEN = "<hidden>";

	const string Btn_Fuben_Help = HIDDEN + "1";
	const string Btn_Help = HIDDEN + "2";
	const string Btn_Search = HIDDEN + "3";
	const string Btn_join_jz = HIDDEN + "4";
	const string Btn_jz_DisbandFamily = HIDDEN + "5";
	const string Btn_jz_InviteAll = HIDDEN + "6";
	const string Btn_jz_addmember = HIDDEN + "7";
	const string Btn_jz_allplayplay = HIDDEN + "8";
	const string Btn_jz_apply = HIDDEN + "9";
	const string Btn_jz_change = HIDDEN + "10";
	const string Btn_jz_create = HIDDEN + "11";
	const string Btn_jz_fuben = HIDDEN + "12";
	const string Btn_jz_intro = HIDDEN + "13";
	const string Btn_jz_invited = HIDDEN + "14";
	const string Btn_jz_levelup = HIDDEN + "15";
	const string Btn_jz_manage = HIDDEN + "16";
	const string Btn_jz_refresh = HIDDEN + "17";
	const string Btn_jz_requestlist = HIDDEN + "18";
	const string Btn_jz_setname = HIDDEN + "19";
	const string Btn_jz_upgrade = HIDDEN + "20";
	const string Btn_plant = HIDDEN + "21";
	const string Button_reject_all = HIDDEN + "22";
	const string CLanId_Ld_To_CLanName = HIDDEN + "23";
	const string FamilyNameHead = HIDDEN + "24";
	const string FamilyType_HuaBei = HIDDEN + "25";
	const string FamilyType_Huazhong = HIDDEN + "26";
	const string First_Refind_Plant = HIDDEN + "27";
	const string GameObj_Head = HIDDEN + "28";
	const string Img_Panel_Plant_Room = HIDDEN + "29";
	const string Img_jz_type = HIDDEN + "30";
	const string Input_jz_notice = HIDDEN + "31";
	const string Name_Of_RoleModel_Base = HIDDEN + "32";
	const string NoticeTask = HIDDEN + "33";
	const string Plant_Jiazu = HIDDEN + "34";
	const string Tips_Fuben = HIDDEN + "35";
	const string Tips_Plant = HIDDEN + "36";
	const string UI3D_Jiazu_Room = HIDDEN + "37";
	const string in_jz_notice = HIDDEN + "38";
	const string jz_ChName = HIDDEN + "39";
	const string jz_list = HIDDEN + "40";
	const string jz_list_three = HIDDEN + "41";
	const string jz_member_grade = HIDDEN + "42";
	const string jz_member_item = HIDDEN + "43";
	const string jz_syz_head = HIDDEN + "44";
	const string jz_tips = HIDDEN + "45";
	const string line_id = HIDDEN + "46";
}
