namespace entity
{
	/// <summary>
	/// 直选题 定义
	/// </summary>
	public class ChoiceQuestionDef
	{
		/// <summary>
		/// 一天有效的时间 起始
		/// </summary>
		public const string CHOICE_QUESTION_BEGIN_TIME_STR = "08:00:00";
		/// <summary>
		/// 一天有效的时间 截至
		/// </summary>
		public const string CHOICE_QUESTION_END_TIME_STR = "22:00:00";
		/// <summary>
		/// 题目状态-正在答题
		/// </summary>
		public const int CHOICE_QUESTION_STATE_ANSWERING = 0;
		/// <summary>
		/// 题目状态-答对
		/// </summary>
		public const int CHOICE_QUESTION_STATE_HIT = 1;
		/// <summary>
		/// 题目状态-错过
		/// </summary>
		public const int CHOICE_QUESTION_STATE_NONE = 2;
		/// <summary>
		/// X-Y范围内选择一个数字做为每局答案
		/// </summary>
		public const int CHOICE_QUESTION_OPTION_MIN = 1;
		public const int CHOICE_QUESTION_OPTION_MAX = 2;
		/// <summary>
		/// 题目开启时间基准
		/// </summary>
		public const string CHOICE_QUESTION_BASE_TIME_STR = "2017-08-18 00:00:00";
	}
}
