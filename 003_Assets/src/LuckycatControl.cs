/*
 * Holds a public LuckycatModel; OnAppInit does nothing at all.
 */
using UnityEngine;
using entity;

public class LuckycatControl : Control
{
	public LuckycatModel model;
	override public void OnAppInit()
	{
	}
}
