namespace gx_character_group
{
	// 帮派图腾面板的页 (GangTutenglistPanel.ToplistType / InfoType)
	public enum GANG_TOTEM_PAGESTYPE
	{
		TOTEM_LIST = 1,
		TOTEM_INFO = 2,
	}
}
