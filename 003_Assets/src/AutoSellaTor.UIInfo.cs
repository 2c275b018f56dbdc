// The role-panel page AutoSellaTor opens (RoleControl.ShowMainRolePanel's page id); the id is its own name.
partial class AutoSellaTor
{
	static class UIInfo
	{
		public const string ROLE_GENERORZE_STRENGTHEN = "ROLE_GENERORZE_STRENGTHEN";
	}
}
