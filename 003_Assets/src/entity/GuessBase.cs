/*
 * Describes one guess question with four option strings and a true_answer string; role_appear is
 * an untyped Hashtable.
 */
using System.Collections;

namespace entity
{
	public class GuessBase
	{
		public int id;
		public int res_id;
		public Hashtable role_appear;
		public int sort_id;
		public string title;
		public int option_id;
		public string true_answer;
		public string option_id_1;
		public string option_id_2;
		public string option_id_3;
		public string option_id_4;
	}
}
