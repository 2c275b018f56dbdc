// The message-box option GoddessChangeTemplePanel passes in CommonMessagePanel.ShowYesNo's last slot (confirm_timeout_sec).
partial class GoddessChangeTemplePanel
{
	static class MessageBoxMask
	{
		public const int Yes = 0;  // value not fixed by the code: 0 = no count-down
	}
}
