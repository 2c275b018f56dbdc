/*
 * Per-chapter progress: star count, lists of fetched order_bys and passed scene ids, pass info,
 * and two int all-pass flags.
 */
using System.Collections.Generic;
using UnityEngine;

namespace entity
{
	public class TollgateChapter
	{
		public	int	chapter_id;
		public	int	star;
		public List<int> fetched_order_bys;
		public List<int> real_pass_scene_ids;
		public	List<int>	pass_info;
		public	int	is_all_pass;
		public	int	is_all_real_pass;
	}
}
