/*
 * Computes red-dot flags for goddesses, temples and goddess horses, stores them on each item's
 * flag fields and pushes on/off states to GoddessPanel.AddLeftFlags. updateUpdateNotify first
 * scans goddesses, collecting unplaced ones as candidates, then scores placed temples against
 * those candidates. It ends by calling updateTempredFlag, which reads the temple flags just
 * written, so it must run after them. updateHorseredFlag works on its own, checking package stock
 * against horse upgrade costs.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using ProtoBuf;
using entity;
using UnityEngine;

public partial class GoddessModel:Model
{
	void updateUpdateNotify()
	{
		// When this check fails the method returns before resetting anything, so flags from an
		// earlier run stay as they were.
		if(!PluginMM.func_open.IsFuncOpen(32))
		{
			return;
		}
		bool giftredflag = false;
		bool havefreegod = false;
		// This stock count is shared by every goddess and is compared against each one's per-level
		// item need.
		int havegodnum = PluginMM.packageControl.model.GetEquipNumberByID(21010014,false);
		List<ChGoddessInfo> freelist = new List<ChGoddessInfo>();
		for(int godindex=0;godindex<roleGodessList.Count;godindex++)
		{
			ChGoddessInfo godinfo = roleGodessList[godindex];
			// Clearing first lets a goddess that can no longer upgrade lose a flag set on an
			// earlier pass.
			godinfo.redflag = false;

			// Unplaced goddesses never get an upgrade flag; they become the candidate pool for the
			// temple checks below.
			if(godinfo.placeid == GoddessPlace.NullPlace)
			{
				havefreegod = true;
				freelist.Add(godinfo);
				continue;
			}
			if(!PluginMM.func_open.IsFuncOpen(95))
			{
				continue;
			}
			if( godinfo.level >= godinfo.baseinfo.max_level)
			{
				continue;
			}

			// Costs are looked up for the next level, so a goddess at level 3 is checked against
			// the level 4 requirements.
			int needgodnum = GoddessUtils.GetUpdateNeedGodNum(godinfo.baseinfo,godinfo.level+1);
			int needitemnum = GoddessUtils.GetUpdateNeedItemNum(godinfo.baseinfo,godinfo.level+1);
			int cunneledmaterial = PluginMM.goddess.model.GetGodMaterialNum(godinfo);
			// Material counts the goddess's own material plus matching chips in the package; both
			// this sum and the shared item count must cover their needs.
			cunneledmaterial += PluginMM.packageControl.model.GetEquipNumberByID(godinfo.baseinfo.jj_chip_equip_id,false);
			//材料是否足够
			if(cunneledmaterial < needgodnum || havegodnum < needitemnum)
			{
				continue;
			}
			giftredflag = true;
			godinfo.redflag = true;
		}

		if(PluginMM.func_open.IsFuncOpen(94))
		{
			List<ChPet> petlist = PluginMM.pet.model.GetHetiAndFightCPet(PluginMM.role.model.role.gcid,false);
			for(int tempindex=0;tempindex<templeList.Count;tempindex++)
			{
				ChTempInfo tempinfo = templeList[tempindex];
				tempinfo.redflag = false;
				// Temples with no place, or whose place has no matching pet in petlist, keep
				// redflag false.
				if(tempinfo.placeid == GoddessPlace.NullPlace || !havePet(petlist,tempinfo.placeid))
				{
					continue;
				}

				//有空缺，可以供奉
				for(int godpos=0;godpos<tempinfo.AllGod.Count;godpos++)
				{
					if(tempinfo.AllGod[godpos] == 0 && havefreegod)
					{
						tempinfo.redflag = true;
						break;
					}
				}

				//神殿还在转换中间，不要红点提示
				if(!tempinfo.redflag && GoddessUtils.IsGoddessPlaceOpen(tempinfo.placeid) && haveBetterTemp(tempinfo))
				{
					tempinfo.redflag = true;
				}

				if(!tempinfo.redflag && havefreegod)
				{
					for(int godpos=0;godpos<tempinfo.AllGod.Count;godpos++)
					{
						int chgod = tempinfo.AllGod[godpos];
						if(chgod <= 0)
						{
							continue;
						}
						//是否比当前的强
						if(haveBetterGod(chgod,freelist))
						{
							tempinfo.redflag = true;
							break;
						}
					}
				}

				if(!tempinfo.redflag)
				{
					tempinfo.redflag = haveHideholeOpenflag(tempinfo);
				}
			}
		}

		// Must follow the temple loop, since it reads the redflag values set above.
		updateTempredFlag();

		if(giftredflag)
		{
			GoddessPanel.AddLeftFlags(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(279702),true);
		}
		else
		{
			GoddessPanel.AddLeftFlags(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(279702),false);
		}
	}
	
	//更换或者增加供奉的神，共用一个逻辑判断
	public void updateTempredFlag()
	{
		bool needmsg = false;
		if(PluginMM.func_open.IsFuncOpen(94))
		{
			bool havefreetemp = false;
			for(int tempindex=0;tempindex<templeList.Count;tempindex++)
			{
				ChTempInfo tempinfo = templeList[tempindex];
				if(tempinfo.redflag)
				{
					needmsg = true;
					break;
				}
				if(tempinfo.placeid != GoddessPlace.NullPlace && tempinfo.shengqi_redflag)
				{
					needmsg = true;
					break;
				}
				if(tempinfo.placeid == GoddessPlace.NullPlace)
				{
					havefreetemp = true;
				}
			}

			// A null level compares false against max_level, so such entries never raise the flag.
			if(!needmsg && PluginMM.func_open.IsFuncOpen(229) && havefreetemp)
			{
				for(int believeindex=0;believeindex<BelieveList.Count;believeindex++)
				{
					int? level = BelieveList[believeindex].level;
					if(level < tempup_conf.max_level)
					{
						needmsg = true;
						break;
					}
				}
			}
		}
		if(needmsg)
		{
			GoddessPanel.AddLeftFlags(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102596),true);
		}
		else
		{
			GoddessPanel.AddLeftFlags(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102596),false);
		}
	}

	public bool haveHideholeOpenflag(ChTempInfo info)
	{
		bool havenewred = false;
		//开的神龛数目
		int gavenum = info.baseinfo.goddess_num;
		int funcbegin = 294;
		// With seat_num 5 and goddess_num 3 this is 2, so holes 1 and 2 are skipped and hole 3
		// (function 296) needs at least 3 temples from GetCanOpenHoleTempNum.
		int maxcangodnum = info.seat_num - gavenum;

		for(int canindex=1;canindex<=info.baseinfo.goddess_num;canindex++)
		{
			int funcid = funcbegin + canindex - 1;
			if(!PluginMM.func_open.IsFuncOpen(funcid))
			{
				continue;
			}
			if(canindex<=maxcangodnum)
			{
				continue;
			}
			List<ChTempInfo>  godlist = GetCanOpenHoleTempNum(info);
			int neednum = maxcangodnum + 1;
			//神够了
			havenewred = godlist.Count >= neednum;
		}

		return havenewred;
	}


	public void updateHorseredFlag()
	{
		bool horseredflag = false;
		if(PluginMM.func_open.IsFuncOpen(217))
		{
			for(int godindex=0;godindex<roleGodessList.Count;godindex++)
			{
				ChGoddessInfo godinfo = roleGodessList[godindex];
				godinfo.horse_redflag = false;
				if(godinfo.horse_id <= 0)
				{
					continue;
				}
				int level = godinfo.horse_level;
				Dictionary<int,List<GoddessHorseUpgrade> > horsedic= GetHorseUpdateDic();
				// Skips when the table has no entry past level+1; with 5 entries, level 4 is
				// skipped while level 3 reads entry 3.
				if(horsedic[godinfo.goddess_id].Count <= (level+1))
				{
					continue;
				}
				GoddessHorseUpgrade  hupdate = horsedic[godinfo.goddess_id][level];
				//材料是否充足
				bool materialok = true;
				// Any single cost item short of its required count clears materialok; all entries
				// are still visited.
				foreach( DictionaryEntry de in hupdate.cost)
				{
					int id = System.Convert.ToInt32(de.Key); 
					int needid = (int)de.Value;
					int cunnum = PluginMM.packageControl.model.GetEquipNumberByID(id,false);
					if(needid > cunnum)
					{
						materialok = false;
					}
				}
				if(materialok)
				{
					horseredflag = true;
					godinfo.horse_redflag = true;
				}
			}
		}
		if(horseredflag)
		{
			GoddessPanel.AddLeftFlags(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(363890),true);
		}
		else
		{
			GoddessPanel.AddLeftFlags(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(363890),false);
		}
		
	}

	//是否有比当前神格更好的
	public  bool haveBetterGod(int chgodid,List<ChGoddessInfo> freelist)
	{
		// Seat value 0 means an empty seat, which has nothing to compare.
		if(chgodid == 0)
			return false;
		ChGoddessInfo curgod = GetRoleGodInfo(chgodid,PluginMM.role.model.role.gcid);
		return haveBetterGod(curgod,freelist);
	}

	public bool haveBetterGod(ChGoddessInfo chgodinfo,List<ChGoddessInfo> freelist)
	{
		if(chgodinfo == null)
			return false;
		for(int pos=0;pos<freelist.Count;pos++)
		{
			// Only strictly greater fight force counts; an equal goddess is not better.
			if(freelist[pos].fightforce > chgodinfo.fightforce )
			{
				 return true;
			}
		}
		return false;
	}

	public bool haveBetterTemp(ChTempInfo curtemp)
	{
		bool bettertemp = false;
		ChTempInfo chemptemp;
		for(int i = 0;i<templeList.Count;i++)
		{
			chemptemp = templeList[i];
			// Only unplaced temples are considered as replacements.
			if(chemptemp.placeid != GoddessPlace.NullPlace)
				continue;
			if(BetterThanCur(curtemp ,chemptemp))
			{
				bettertemp = true;
				break;
			}
		}
		
		return bettertemp;
	}

	//通过开孔的数目，判断当前的是不是最适合的神龛
	public bool BetterThanCur(ChTempInfo curtemp ,ChTempInfo targettemp)
	{
		bool iscur = false;
		if(targettemp.placeid != GoddessPlace.NullPlace)
		{
			iscur = false;
		}
		else if(targettemp.baseinfo.goddess_num> curtemp.baseinfo.goddess_num)
		{
			iscur = true;
		}
		else if( (targettemp.baseinfo.goddess_num== curtemp.baseinfo.goddess_num) &&
				(targettemp.baseinfo.extra_effects_desc != "")
				)
		{
			if(curtemp.baseinfo.extra_effects_desc=="")
			{
				iscur = true;
			}
		}

		if(iscur)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
