/*
 * Panel opened through WishTreeControl.ShowWishTreePanel; its show, change, hide, click and
 * component-init overrides and UpdateUI all have empty bodies, so it adds no behaviour of its own
 * beyond MyPanel2.
 */
using System.Runtime.CompilerServices;
using entity;
using mygui2;
using UnityEngine;

/// <summary>
/// 许愿树三叉UI
/// </summary>
class WishTreePanel : MyPanel2 {

    private WishTreeLogic _wish_tree_logic;

    [MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow() {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnChange(string id) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide() {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateUI() {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInitComp(string id) {
    }
}
