using GameFramework;
using Network;
using UnityEngine;
using drop.entity;
using GameBase.Misc;

namespace entity
{
	public partial class TianmoConfig
	{
	}
}
