/*
 * Three integers with no behaviour; return_percent has no range check here.
 */
namespace entity
{
  public class RotaryJiFenReturn
  {
    public int id;
    public int voucher_gold;
    public int return_percent;
  }
}
