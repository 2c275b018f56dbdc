/*
 * Groups named integer codes for special rewards: sort codes 1 to 8, reward ids, fetch status
 * codes and day or second limits, plus three untyped instance fields. Const values are copied into
 * callers at compile time, so changing one needs those callers rebuilt.
 */
namespace entity
{
  public class RewardSpecialDefs
  {
    public const int REWARD_SPECIAL_SORT_MONTH_CARD = 1;
    public const int REWARD_SPECIAL_SORT_LIFELONG_CARD = 2;
    public const int REWARD_SPECIAL_SORT_FUND = 3;
    public const int REWARD_SPECIAL_SORT_INVITE_CODE_USED = 4;
    public const int REWARD_SPECIAL_SORT_INVITE_CODE_REFERRALS = 5;
    public const int REWARD_SPECIAL_SORT_FRIST_VOUCHER = 6;
    public const int REWARD_SPECIAL_SORT_MAGIC_PEA = 7;
    public const int REWARD_SPECIAL_SORT_SHIZHUANG = 8;
    /// <summary>
    /// The ids 101, 201, 301, 401 and 601 each equal a matching sort code times 100 plus one; ids
    /// 1, 2 and 100 sit below that pattern.
    /// </summary>
    public const int REWARD_SPECIAL_ID_FUND_PARENT_CARD = 1;
    public const int REWARD_SPECIAL_ID_INVITE_CODE_REFERRALS = 2;
    public const int REWARD_SPECIAL_ID_SUB_CARD = 100;
    public const int REWARD_SPECIAL_ID_MONTH_CARD = 101;
    public const int REWARD_SPECIAL_ID_LIFELONG_CARD = 201;
    public const int REWARD_SPECIAL_ID_FUND_ONE = 301;
    public const int REWARD_SPECIAL_ID_INVITE_CODE_USED = 401;
    public const int REWARD_SPECIAL_ID_FRIST_VOUCHER = 601;
    /// <summary>
    /// Three distinct fetch status codes, numbered 0 to 2.
    /// </summary>
    public const int REWARD_SPECIAL_STATUS_DISABLE_FETCH = 0;
    public const int REWARD_SPECIAL_STATUS_NO_FETCH = 1;
    public const int REWARD_SPECIAL_STATUS_ALREADY_FETCH = 2;
    public const int REWARD_SPECIAL_MAGIC_PEA_FETCH_DAY = 7;
    public const int MONTH_CARD_RENEW_EARLY_DAY = 5;
    /// <summary>
    /// Must stay equal to MONTH_CARD_RENEW_EARLY_DAY times 86400 seconds a day, here 5 × 86400 =
    /// 432000, so the two are changed together.
    /// </summary>
    public const int MONTH_CARD_RENEW_EARLY_SEC = 432000;
    public const int MONTH_CARD_MAX_LEV = 12;
    public const int FANLI_EXPIRE_DAY = 14;
    /// <summary>
    /// These fields are typed as object, so readers must cast to whatever was stored.
    /// </summary>
    public object reward_ids_to_db_get_cond;
    public object reward_sorts_to_db_get_cond;
    public object mcard_2_daily_golds;
  }
}
