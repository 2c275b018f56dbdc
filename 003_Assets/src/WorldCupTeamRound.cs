/*
 * Plain data holder for one round: start and end time strings plus its WorldCupTeamBase list.
 */
using System.Collections.Generic;
using entity;
using UnityEngine;

public class WorldCupTeamRound
{
	public WorldCupTeamRound()
	{
	}

	public string start_time;

	public string end_time;

	public List<WorldCupTeamBase> competitons;
}
