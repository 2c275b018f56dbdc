// The flag command RuneControl passes to UILogic.AddFlag / RemoveFlag: it stands for its flag id.
partial class RuneControl
{
	class CommandImp
	{
		private string _id;

		public CommandImp(string id)
		{
			_id = id;
		}

		public static implicit operator string(CommandImp cmd)
		{
			return cmd._id;
		}
	}
}
