/*
 * Splits a city's minerals into numbered pages of a fixed size and looks them up. CityInfo loads
 * its config row by city id. PreparePageList builds the pages once, from the global mineral list
 * filtered to this city and sorted by order_by; each page holds new mineral entries with no owner.
 * FindPage and FindMineral read those pages, and SetMineralDirty zeroes every page's check_time.
 * The income helpers read income_rate from the city's owner gang params and turn it into display
 * text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

using entity;
using PackMineralWar;

namespace mineral_war
{
	//矿产分页
	public partial class MineralPage
	{
		/// <summary>
		/// Sets how minerals map to pages: index i goes to page i / 5 + 1.
		/// </summary>
		public const int PAGE_SIZE = 5;//每页5项
		
		public CityInfo city;
		public int page_id;
		/// <summary>
		/// SetMineralDirty resets this to 0 on every page of the city.
		/// </summary>
		public float check_time;

		public uint mineral_time;
		public List<mineral> mineral_list;

		public MineralPage(CityInfo city, int page_id)
		{
			this.city = city;
			this.page_id = page_id;
			mineral_list = new List<mineral>();
		}

		public void AddMineral(MineralWarMineral mbase)
		{
			mineral m = new mineral();
			m.id = mbase.id;
			m.owner = null;
			mineral_list.Add(m);
		}
		
		/// <summary>
		/// Equality and hash use only page_id, so pages from different cities with the same id
		/// compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is MineralPage && (obj as MineralPage).page_id == page_id;
		}
		
		public override int GetHashCode()
		{
			return page_id;
		}
	}
	
	//采矿城
	public class CityInfo
	{
		public city city;
		public MineralWarCity cbase;
		public List<MineralPage> mineral_page_list;

		public CityInfo(city city)
		{
			this.city = city;
			cbase = DB.MineralWarCityMap[city.id];
		}
		
		//构造城内所有矿分页
		public void PreparePageList()
		{
			// Pages are built only once; later calls keep the existing list.
			if(mineral_page_list != null)
			{
				return;
			}
			
			mineral_page_list = new List<MineralPage>();
			
			List<MineralWarMineral> mineral_all_list;
			mineral_all_list = DB.MineralWarMineralList;
			var list = mineral_all_list.OrderBy(p=>p.order_by).Where(p=>p.city_id == city.id).ToList();
			
			//构造
			int count = list.Count;//总数
			MineralWarMineral mbase;
			// Page 1 exists before the loop, so a city with no minerals still gets one empty page.
			MineralPage page = new MineralPage(this, 1);
			mineral_page_list.Add(page);
			int page_id = 0;
			for(int i = 0; i < count; ++i)
			{
				mbase = list[i];
				// Example: i = 4 gives page 1, i = 5 gives page 2.
				page_id = i / MineralPage.PAGE_SIZE + 1;
				
				// The list is walked in order, so a new page starts only when i reaches a multiple
				// of PAGE_SIZE.
				if(page.page_id != page_id)
				{
					page = new MineralPage(this, page_id);
					mineral_page_list.Add(page);
				}
				page.AddMineral(mbase);
			}
		}

        public MineralPage FindPage(int page_id)
        {
            // Page ids start at 1, so page_id 1 reads index 0.
            return ListUtils.SafeGet(mineral_page_list, page_id - 1);
        }
        /// <summary>
        /// Scans pages in order and returns the first mineral with this id, or null if the pages
        /// are not built or the id is absent.
        /// </summary>
        public mineral FindMineral(int id)
		{
			//寻找矿实例
			
			if(mineral_page_list != null)
            foreach(MineralPage page in mineral_page_list)
            {
                if(page.mineral_list == null)
                {
                    continue;
                }
                
                foreach(var x in page.mineral_list)
                {
                    if(x.id == id)
                    {
                        return x;
                    }
                }
            }
			
			return null;
		}
		
		public void SetMineralDirty()
		{
			if(mineral_page_list == null)
			{
				return;
			}
			
			foreach(var page in mineral_page_list)
			{
				page.check_time = 0;
			}
		}

        public float GetOwnerGangIncomeRate()
        {
            Hashtable dict = cbase.owner_gang_params;
			// A city with no owner gang params has a rate of 0.
			if(dict == null)
			{
				return 0;
			}
            return HashtableUtils.GetFloat(dict, "income_rate");
        }

		public string GetOwnerGangIncomeDesc(int type)
		{
			string desc = null;
			float rate = GetOwnerGangIncomeRate();
			if(type == 1)
			{
				desc = Lang.GetString("mineral.info.income_desc");
				desc += GetIncomeRateSTr(rate);
			}
			else if(type == 2)
			{
				// Example: a rate of -0.12 gives num 12, and the text uses the non-add key.
				int num = Mathf.Abs(Mathf.RoundToInt(rate*100));
				desc = "gang_pvp.mineral_gang_income_upgrade1" + (rate > 0 ? "add" : "temps1002_47") + num + "per";
			}
			return desc;
		}
		
		public static string GetIncomeRateSTr(float add_rate)
		{
			string str = null;
			int value = Mathf.Abs(Mathf.RoundToInt(add_rate*100));
            // A rate of exactly 0 takes the else branch.
            if (add_rate > 0)
            {
                str = "\n" + HtmlUtils.SetColor(value + "per", TextStyleId.BROWN_0096);
			}
			else
			{
				str = "mineral.info.none1" + HtmlUtils.SetColor(value + "per", TextStyleId.BROWN_0091);
			}
			return str;
		}
	}
}
