/*
 * Config row for a transfer dot: sort id, title, resources, radius and list of destination scenes.
 */
using System.Collections;
using UnityEngine;

namespace entity
{
	public class TransferDotBase
	{
		public	int	id;
		public	int	sort_id;
		public	string	title;
		public	int	title_res_id;
		public	int	res_id;
		public	int	radius;
		public	ArrayList	dest_scenes;
	}
}
