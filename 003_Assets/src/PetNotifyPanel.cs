/*
 * Shows a slide-in notice for one pet and lets the player confirm or close it. On show, the PetBox
 * child is filled from Petinfo and a slide-left tween starts. Close and Confirm both run a
 * slide-right fade-out, and its leave action hides the panel. Confirm first hands Petinfo to
 * CallBackFun. Hiding clears Petinfo and raises PetNotifyUICloseEvent, so Petinfo must be set
 * again before each show.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using UnityEngine;

public class PetNotifyPanel : mygui2.MyPanel2
{
    public ChPet Petinfo = null;              //宠物基本属性
    public Action<ChPet> CallBackFun = null;
    public event Action PetNotifyUICloseEvent;
    protected override void OnInit()
    {
    }
    protected override void OnHide()
    {
		// Petinfo is cleared before the event fires, so close handlers already see it as null.
		bool var_a = PetNotifyUICloseEvent == null;
        Petinfo = null;
		if(var_a)
		{
			return;
		}
		PetNotifyUICloseEvent();
    }
    protected override void OnShow()
    {
		if (Petinfo != null)
		{
			PetUIExt.SetPetBoxUI(base.FindChild("PetBox", false, true), Petinfo, false, false, 0ul);
		}
		base.StartTask("EnterInEffectOrOut",EnterInEffect());
    }

	private IEnumerator EnterInEffect()
	{
		float EffectTime = 0.3f;
		
		TweenUtils.SameEffectClass sameEffect = new TweenUtils.SameEffectClass();
        RectTransform gorect = (this.gameObject.transform as RectTransform);
		Vector2 initpos=new Vector2 (gorect.anchoredPosition.x,gorect.anchoredPosition.y);
		// Entry moves 450 units left, e.g. an anchored x of 100 ends at -350.
		Vector2 stoppos=new Vector2 (gorect.anchoredPosition.x - 450,gorect.anchoredPosition.y);
		
		sameEffect.start_pos = initpos;
        sameEffect.dest_pos = stoppos;
        // The leave action snaps the panel to its end position.
        Task.SetLeave (delegate() {
            gorect.anchoredPosition = stoppos;
        } );
		
		yield return Task.Call(TweenUtils.EffectInSameTime(this.gameObject.transform, sameEffect, EffectTime));
	}
	private IEnumerator OutEffect()
	{
		float EffectTime = 0.5f;
		
		TweenUtils.SameEffectClass sameEffect = new TweenUtils.SameEffectClass();
        RectTransform gorect = (this.gameObject.transform as RectTransform);
		Vector2 initpos=new Vector2 (gorect.anchoredPosition.x,gorect.anchoredPosition.y);
		// Moving 450 right undoes the entry offset while alpha fades from 1 to 0.
		Vector2 stoppos=new Vector2 (gorect.anchoredPosition.x + 450,gorect.anchoredPosition.y);
		sameEffect.start_pos = initpos;
        sameEffect.dest_pos = stoppos;
		sameEffect.start_alpha=1.0f;
		sameEffect.dest_alpha=0.0f;
		
        Task.SetLeave (delegate() {
            Hide();
        } );
		
        yield return Task.Call(TweenUtils.EffectInSameTime(this.gameObject.transform, sameEffect, EffectTime));
	}
    /// <summary>
    /// 按钮事件
    /// </summary>
    protected override void OnClick(string id)
    {
		if(id == "Close")
		{
			base.StartTask("EnterInEffectOrOut",OutEffect());
			return;
		}
        if (id == "Confirm")
        {
			if (CallBackFun != null)
			{
				// The callback runs before the out tween, while Petinfo is still set.
				CallBackFun(Petinfo);
			}
			base.StartTask("EnterInEffectOrOut",OutEffect());
        }
    }

    private void HideCallBack()
    {
        this.Hide();
    }
}
