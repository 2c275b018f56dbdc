/*
 * Groups two item ids, a click type, equipment or package data and a GameObject, with no logic of
 * its own.
 */
using entity;
using UnityEngine;
namespace mainui
{
	public class RightTipBarInfo
	{
		public int itemid;
		public int chitemid;
		public RightTipBarClickType clicktype;
		public EquipBase equipinfo;
		public ChItemPackage packinfo;
		public GameObject ItemGo;
	}
}
