/*
 * Defines a MyPanel2 subclass that holds four RotaryScorePreviewLogic references and overrides the
 * base panel's show, change, hide and click hooks.
 */
using mygui2;
using UnityEngine;
using UnityEngine.UI;

internal class RotaryScorePreviewPanel : MyPanel2
{
	private RotaryScorePreviewLogic _level_logic;

	private RotaryScorePreviewLogic _vip_logic;

	private RotaryScorePreviewLogic _voucher_logic;

	private RotaryScorePreviewLogic _consume_logic;

	protected override void OnShow()
	{
	}

	protected override void OnChange(string id)
	{
	}

	protected override void OnHide()
	{
	}

	protected override void OnClick(string id)
	{
	}
}
