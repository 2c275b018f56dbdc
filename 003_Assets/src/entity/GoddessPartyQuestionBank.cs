/*
 * Holds one question with its answer stored as a plain string.
 */
namespace entity
{
	public class GoddessPartyQuestionBank
	{
		public int id;
		public string content;
		public string the_answer;
	}
}
