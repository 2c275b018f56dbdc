/*
 * Holds a link to its model; does nothing at app start.
 */
using UnityEngine;

public class ChargeContinueControl : Control
{
	public ChargeContinueModel model;

	public override void OnAppInit() {
	}
}
