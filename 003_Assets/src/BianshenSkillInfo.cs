/*
 * Plain data holder: a list of SkillBase entries plus two public integers, with no behaviour.
 */
using System.Collections.Generic;
using entity;

public class BianshenSkillInfo
{
	public List<SkillBase> baseinfoList;

	public int skill_level;

	public int choose;
}
