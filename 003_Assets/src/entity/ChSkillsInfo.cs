/*
 * Holds skill slots and character skills in two untyped Hashtables that need casts when read.
 */
using System.Collections;

namespace entity
{
	public class ChSkillsInfo
	{
		public Hashtable slot;
		public Hashtable ch_skills;
		public ChSkillsInfo ()
		{
		}		
	}
}
