using System.Runtime.CompilerServices;
using entity;
using UnityEngine;

public class CanDressItem
{
	public ChItemPackage baginfo;
	public ChItemBar barinfo;
	public string oldEquipName;

	/// <summary>
	/// The constructor is empty, so all three fields stay null until a caller assigns them.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public CanDressItem()
	{
	}
}
