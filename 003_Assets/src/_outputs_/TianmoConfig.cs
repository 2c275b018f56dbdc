using UnityEngine;

namespace entity
{
	public partial class TianmoConfig
	{
	}
}
