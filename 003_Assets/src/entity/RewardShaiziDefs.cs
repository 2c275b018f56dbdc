/*
 * Holds a single compile-time constant, which callers copy in when they are built.
 */
namespace entity
{
  public class RewardShaiziDefs
  {
    public const int YAO_SHAIZI_TIME = 10;
  }
}
