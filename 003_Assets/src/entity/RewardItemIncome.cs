/*
 * Holds reward income details as public fields. The four var strings and equipstr are stored
 * unparsed, while rank, score and win_type are plain integers.
 */
namespace entity
{
  public class RewardItemIncome
  {
    public string var1;
    public string var2;
    public string var3;
    public string var4;
    public string equipstr;
    public int rank;
    public int score;
    public int win_type;
  }
}
