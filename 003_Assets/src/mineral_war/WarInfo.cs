/*
 * Holds the client-side state of the mineral war: income per quality, cities wrapped in CityInfo,
 * the player's own mineral and drops, help requests and the battle log. The setters take server
 * packet data and turn placeholder values (gcid 0, empty lists) into null, so readers only need
 * null checks. SetCitys must run before UpdateCitys, SetMineral or the Find methods, which do
 * nothing or return null while city_list is null. Drops expire by server time, checked by
 * CheckDropsEndTime and GetValidDrops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PackMineralWar;

namespace mineral_war
{
  public class WarInfo
  {
    public Dictionary<int,int> quality_2_income;
    public int city_calc_time;
    public List<CityInfo> city_list;
    public string my_gang_uk;
    public int my_cur_city_id;
    public PackMineralWar.mineral my_own_mineral;
    public int my_own_page_id;
    /** null 代表没有 */
    public PackMineralWar.baoxiang_drop my_drops;
    public List<PackMineralWar.help> help_reqs; // 请求武装救援列表
    public mineral_owner helped_ch; // 当前正在救援的矿主

    public uint log_time;
    public List<pk_log> log_list; // log的顺序已经排好了

    public int my_mcid;
    
    
    public void SetIncome( Hashtable ht ) {
      // Each call builds a fresh dictionary, and entries whose key or value is not a boxed int
      // throw InvalidCastException.
      quality_2_income = new Dictionary<int,int>();
      foreach ( DictionaryEntry e in ht ) {
        int key = (int)e.Key;
        int value = (int)e.Value;
        quality_2_income[key] = value;
      }
    }

    public void SetCitys( List<PackMineralWar.city> list ) {
      city_list = new List<CityInfo>();
      foreach ( var vo in list ) {
        var info = new CityInfo( vo );
        city_list.Add( info );
      }
    }
    
    public void UpdateCitys( List<PackMineralWar.city> list) {
      // Only cities already known from SetCitys are refreshed, and ids that are not in city_list
      // are ignored.
      foreach ( var vo in list ) {
        var info = FindCityById( vo.id );
        if ( info != null ) {
          info.city = vo;
        }
      }
    }

    public void SetSelf( int mcid, string gang_uk, int city_id, PackMineralWar.mineral own_mineral, int own_page_id, PackMineralWar.baoxiang_drop drops ) {
      // A mineral with no owner or with owner gcid 0 counts as not owned, and a drop with no city
      // ids counts as no drop.
      if ( own_mineral != null && !( own_mineral.owner != null && own_mineral.owner.gcid != 0 ) ) {
        own_mineral = null;
      }
      if ( drops != null && !( drops.city_ids != null && drops.city_ids.Count != 0 ) ) {
        drops = null;
      }
      my_mcid = mcid;
      my_gang_uk = gang_uk;
      my_cur_city_id = city_id;
      my_own_mineral = own_mineral;
      my_own_page_id = own_page_id;
      my_drops = drops;
    }
    
    public void CheckDropsEndTime() {
      if ( my_drops == null ) {
        return;
      }
      var now = TimeUtils.GetServerTimeSec();
      // Clears the drops once server time reaches end_time, so HasDrop then returns false.
      if ( now >= my_drops.end_time ) {
        my_drops = null;
      }
    }
    
    public bool HasDrop( int city_id ) {
      return my_drops != null && my_drops.city_ids.Contains( city_id );
    }

    public void SetMineral( int city_id, int page_id, List<PackMineralWar.mineral> mineral_list, uint time ) {
      var city = FindCityById( city_id );
      if ( city == null ) return;
      var page = city.FindPage( page_id );
      if ( page == null ) return;
      page.mineral_time = time;
      // Every mineral on the page loses its owner first, so one that is missing from the new list
      // stays unowned. For example, if the page holds ids 1 and 2 and the list only has 1, mineral
      // 2 ends up with a null owner.
      foreach ( var m in page.mineral_list ) {
        m.owner = null;
        var newm = mineral_list.Find( x => x.id == m.id );
        if ( newm != null ) {
          m.owner = normalize(newm.owner);
        }
      }
    }
    
    private static mineral_owner normalize( object owner ) {
      // The owner object passed in is changed in place: a helper with gcid 0 is removed from it.
      var result = (mineral_owner)owner;
      if ( result == null ) {
        return null;
      }
      if ( result.gcid == 0 ) {
        return null;
      }
      if ( result.helper != null ) {
        if ( result.helper.gcid == 0 ) {
          result.helper = null;
        }
      }
      return result;
    }

    public void SetHelp( List<help> help_reqs, mineral_owner helped_ch ) {
      // An empty list is stored as null, so callers only check for null.
      if ( help_reqs == null || help_reqs.Count == 0 ) help_reqs = null; 
      
      
      this.help_reqs = help_reqs;
      this.helped_ch = helped_ch;
    }

    public void SetHistory(uint time, List<pk_log> list) {
      if ( list != null ) {
        list.Sort( delegate(pk_log a,pk_log b) {
          // 靠后创建的在前
          return (int)(b.created - a.created);
        });
      }
      this.log_time = time;
      this.log_list = list;
    }

    public CityInfo FindCityById( int city_id ) {
      if ( city_list == null ) return null;
      return city_list.Find( x=>x.city.id == city_id );
    }
    
    public CityInfo FindCityByGang( string gang_uk ) {
      if ( city_list == null ) return null;
      return city_list.Find( x=>x.city.own_gang_uk == gang_uk );
    }

    public List<int> GetValidDrops() {
      if ( my_drops != null ) {
        var result = my_drops.city_ids;
        if ( result != null && result.Count > 0 ) {
          var now = TimeUtils.GetServerTimeSec();
          // Unlike CheckDropsEndTime, this leaves expired drops in place and only returns null for
          // them.
          if ( now < my_drops.end_time ) {
            return result;
          }
        }
      }
      return null;
    }

    public void SetMineralDirty() {
      if ( city_list == null ) return;
      foreach ( var city in city_list ) {
        city.SetMineralDirty();
      }
    }
  }
}
