/*
 * Builds the coroutines for tutorial guide steps. Each public method casts its loosely typed
 * arguments and then returns a nested iterator. That iterator shows a tip panel and registers its
 * cleanup through Task.SetLeave. It then yields, either null for the next frame or an integer
 * count, until the step's end condition is met. Because only the nested function is an iterator, a
 * wrong argument type throws InvalidCastException when the method is called, not when enumeration
 * begins.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using mygui2;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using task_guide;
namespace task_guide
{
	internal static class GuideHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerator ShowTalkTip(object target, object content, float time_end, bool ignore_hide_ui = false)
		{
			var target_obj = (ObjBehaviour)target;
			var text = (string)content;
			return _ShowTalkTip();
			IEnumerator _ShowTalkTip()
			{
				// time_end is an absolute Time.time value. For example, time_end 12.5 at Time.time
				// 10 leaves 2.5 seconds, which is yielded as 2500. If that moment has already
				// passed, the iterator ends without showing anything.
				var time_remain = time_end - Time.time;
				if(time_remain > 0f)
				{
					var tip = new TalkTipPanel();
					tip.ignore_hide_ui = ignore_hide_ui;
					tip.Show(target_obj, text);
					// Hiding is registered as the leave action, so the tip is removed when the
					// task ends, even if that happens before the wait finishes.
					Task.SetLeave(tip.Hide);
					yield return (int)(time_remain * 1000f);
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerator ShowArrowTip(object target, ArrowType type, object tips)
		{
			var target_rect = (RectTransform)target;
			var text = (string)tips;
			return _ShowArrowTip();
			IEnumerator _ShowArrowTip()
			{
				var tip = new ArrowTipPanel();
				tip.SetInfo(target_rect, type, text, null, true, true, false, true);
				Task.SetLeave(tip.Hide);
				// Unity's overloaded == makes a destroyed RectTransform compare equal to null, so
				// this loop runs until the target object is destroyed.
				while(target_rect != null)
				{
					yield return 1000;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerator ShowRightMenuTip(mainui.RightMenuType type, object click_handler)
		{
			var click_handler2 = (Action)click_handler;
			return _ShowRightMenuTip();
			IEnumerator _ShowRightMenuTip()
			{
				GuideManager.Trace("right_menu_tip Show: {0}", type);
				var right_menu = PluginMM.mainui.right_menu;
				var clicked = false;
				var click_fn = new Action<mainui.RightMenuType>(OnClick);
				var tip1 = new ArrowTipPanel();
				// tip1 points at the button that expands the right menu, and tip2 points at the
				// entry for the requested type.
				tip1.SetInfo(right_menu.leftButton.transform as RectTransform, ArrowType.Right, null, null, false, true, true, true);
				var tip2 = new ArrowTipPanel();
				tip2.SetInfo(right_menu.GetMenu(type, true).transform as RectTransform, ArrowType.Right, null, null, false, true, true, true);
				right_menu.OnClickEvent += click_fn;
				Task.SetLeave(Hide);
				while(!clicked)
				{
					var expand_rate = right_menu.ExpandRate;
					// A tip shows only when the menu is fully collapsed (0) or fully expanded (1).
					// While the menu is animating between the two, both tips stay hidden.
					var tip1_show = expand_rate == 0f;
					var tip2_show = expand_rate == 1f;
					// Show is called only when the wanted state differs from the current one, not
					// on every frame.
					if(tip1_show != tip1.IsShow)
					{
						tip1.Show(tip1_show);
					}
					if(tip2_show != tip2.IsShow)
					{
						tip2.Show(tip2_show);
					}
					yield return null;
				}
				void OnClick(mainui.RightMenuType type2)
				{
					// Clicks on other menu types are ignored, and the handler stays subscribed
					// until Hide runs.
					if(type2 == type)
					{
						clicked = true;
						if(click_handler2 != null)
						{
							click_handler2();
						}
					}
				}
				void Hide()
				{
					right_menu.OnClickEvent -= click_fn;
					tip1.Hide();
					tip2.Hide();
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerator ShowCenterTip(object content, bool pause = false)
		{
			var text = (string)content;
			return _center_tip();
			IEnumerator _center_tip()
			{
				GuideManager.Trace("new_center_tip Show: {0}", text);
				var tip = new GirlTipPanel();
				tip.ShowTip(text, pause);
				Task.SetLeave(Leave);
				// The step ends only when the panel closes itself. The leave action below only
				// traces and does not hide the panel.
				while(tip.IsShow)
				{
					yield return null;
				}
				void Leave()
				{
					GuideManager.Trace("center_tip Leave: {0}", text);
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerator ShowNewCenterTip(object content, bool pause)
		{
			var tip_content = (GuidTipBase)content;
			return _center_tip();
			IEnumerator _center_tip()
			{
				GuideManager.Trace("new_center_tip Show: {0}", tip_content.id);
				var tip = new GirlTipNewPanel();
				tip.ShowTip(tip_content, pause);
				Task.SetLeave(Leave);
				while(tip.IsShow)
				{
					yield return null;
				}
				void Leave()
				{
					GuideManager.Trace("center_tip Leave: {0}", tip_content.id);
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerator ShowArrowTip(
			object go_tip, object content, ArrowType dir,
			bool lock_input, bool pause, object click_handler = null,
			Func<bool> update_handler = null, bool is_down = false,
			GameObject go_click = null
		)
		{
			var target = (GameObject)go_tip;
			var text = (string)content;
			var cmd = (Action)click_handler;
			return _show_tip();
			// continue task after clicked go
			IEnumerator _show_tip()
			{
				var btn_obj = go_click;
				GuideManager.Trace("tip_arrow {0} show:{1},{2},{3}", target, text, lock_input, is_down);
				// When go_click is null, the object under the arrow is also the one whose click
				// ends the step.
				if(btn_obj == null)
				{
					btn_obj = target;
				}
				var tip = new ArrowTipPanel();
				var tgt_rect = target.transform as RectTransform;
				tip.SetInfo(tgt_rect, dir, text, lock_input ? btn_obj : null, false, true, true, true);
				tip.Show();
				// Time is frozen only in local AI scenes. The resume is registered as a leave
				// action so the time scale is restored whenever the task ends.
				if(pause && PluginMM.scene.IsLocalAI)
				{
					TimeUtils.SetTimeScale(0f);
					Task.SetLeave(TimeUtils.ResumeTimeScale);
				}
				var clicked = false;
				var cfn = new BordcastEventHandler(OnClick);
				UIBehaviour.BordcastEvent += cfn;
				Task.SetLeave(Hide);
				// The loop exits on a matching click, when either object is destroyed, when the
				// tip is hidden elsewhere, or when update_handler returns false.
				while(!clicked)
				{
					if(target == null || btn_obj == null)
					{
						break;
					}
					if(!tip.IsShow)
					{
						break;
					}
					if(update_handler != null)
					{
						if(update_handler() == false)
						{
							break;
						}
					}
					yield return null;
				}
				void OnClick(UIBehaviour sender, string type, UIEventData data)
				{
					// BordcastEvent is raised for every UIBehaviour, so events are filtered by
					// sender and by type: "OnDown" when is_down is set, otherwise "OnClick".
					if(sender.gameObject != btn_obj)
					{
						return;
					}
					if(is_down)
					{
						if(type != "OnDown")
						{
							return;
						}
					}
					else
					{
						if(type != "OnClick")
						{
							return;
						}
					}
					clicked = true;
					if(cmd != null)
					{
						cmd();
					}
				}
				void Hide()
				{
					UIBehaviour.BordcastEvent -= cfn;
					tip.Hide();
					GuideManager.Trace("task tip hide: {0}", target);
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerator ShowSelectItem(
			object list, object content, ArrowType dir,
			object get_item_handler, bool lock_input
		)
		{
			var list_obj = (UnityEngine.UI.List)list;
			var text = (string)content;
			var item_handler = (GetListItemHandler)get_item_handler;
			return _ShowSelectItem();
			IEnumerator _ShowSelectItem()
			{
				var target = list_obj.transform as RectTransform;
				var scroll = list_obj.GetComponentInParent<ScrollRect>();
				// When the list is the content of a ScrollRect, the arrow targets the scroll view
				// itself instead of the content rect.
				if(scroll != null && scroll.content == target)
				{
					target = scroll.transform as RectTransform;
				}
				GuideManager.Trace("arrow_tip_list show {0},{1},{2},{3}", list_obj, target, text, lock_input);

				// show list tip
				var tip_list = new ArrowTipPanel();
				tip_list.SetInfo(target, dir, text, null, false, true, true, true);
				tip_list.Show();
				var tip_item = new ArrowTipPanel();
				Task.SetLeave(Hide_ShowSelectItem);
				// The step ends once the list has any selection, whichever item it is.
				while(!list_obj.HasSelection())
				{
					if(item_handler != null)
					{
						// show item tip
						var go_sel = item_handler(list_obj);
						// When item_handler returns null, the item arrow is hidden and the list
						// arrow takes over.
						if(go_sel == null)
						{
							tip_item.Hide();
						}
						else
						{
							target = go_sel.transform as RectTransform;
							// SetInfo is reapplied only when the tip is hidden or the target item
							// has changed.
							if(!tip_item.IsShow || tip_item.GetTarget() != target)
							{
								tip_item.SetInfo(target, dir, text, null, false, true, true, true);
								tip_item.Show();
							}
						}
						// At most one arrow shows at a time: the list arrow is hidden while the
						// item arrow is visible and brought back otherwise.
						if(tip_item.IsArrowVisible)
						{
							tip_list.Hide();
						}
						else if(!tip_list.IsShow)
						{
							tip_list.Show();
						}
					}
					if(lock_input)
					{
						// LockInput is called again on every frame while waiting, not just once.
						mygui2.UIManager.LockInput(list_obj.gameObject);
					}
					yield return null;
				}
				void Hide_ShowSelectItem()
				{
					tip_list.Hide();
					tip_item.Hide();
					GuideManager.Trace("task tip hide2: {0}", list_obj);
				}
			}
		}

	}
}
