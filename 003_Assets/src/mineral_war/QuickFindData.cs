/*
 * Wraps a search-quality info packet and looks up its quality_num entry by quality.
 */
using PackMineralWar;

namespace mineral_war
{
  public class QuickFindData {
    public PKB2C_MINERAL_WAR_GET_SEARCH_QUALITY_INFO info;
    
    public quality_num FindByQuality( int quality ) {
      return info.quality_nums.Find( x=>x.quality == quality );
    }
  }
}
