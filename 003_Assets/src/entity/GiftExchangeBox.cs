/*
 * Holds a box id with its open and award dates kept as strings, not parsed.
 */
namespace entity
{
	public class GiftExchangeBox
	{
		public int box_id;
		public string open_date;
		public string award_date;
	}
}
