using GameFramework;
using Network;
using UnityEngine;
using drop.entity;
using GameBase.Misc;

namespace entity
{
	public class TitlePage
	{
		public	int	id;
		public	string	page_name;
		public	int	is_show;
	}
}
