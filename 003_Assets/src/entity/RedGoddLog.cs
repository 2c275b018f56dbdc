/*
 * Holds prayer counters and two dates, all stored as plain integers.
 */
namespace entity{
    public class RedGoddLog {
    	public int today_pray_num;
    	public int free_pray_num_max;
    	public int remain_free_pray_num;
    	public int total_pray_num;
    	public int last_pray_date;
    	public int next_free_pray_date;
    }
}
