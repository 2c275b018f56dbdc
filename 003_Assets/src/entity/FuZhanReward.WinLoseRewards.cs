/*
 * Holds one reward record: a rank range with its rank reward strings, plus separate win and loss
 * reward strings.
 */
using System.Collections.Generic;
using UnityEngine;
using XMLNode = XmlParser.XMLNode;

namespace entity
{
	public class FuZhanReward
	{
		public int id;
		public int fromrank;	//起始排名。
		public int endrank;	//结束排名。
		public List<string> rankreward;	//排名奖励。
		public string winreward;	//胜利奖励。
		public string loserreward;	//失败奖励。
	}
}
