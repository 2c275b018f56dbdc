/*
 * A Control subclass holding an ActivationCodeModel reference, with empty app initialization.
 */
using UnityEngine;

internal class ActivationCodeControl : Control
{
	public ActivationCodeModel model;

	/// <summary>
	/// Does not call the base OnAppInit, so no initialization runs here.
	/// </summary>
	public override void OnAppInit()
	{
	}
}
