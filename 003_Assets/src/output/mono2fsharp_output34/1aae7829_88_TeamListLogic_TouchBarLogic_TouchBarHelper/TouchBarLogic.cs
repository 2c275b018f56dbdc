/*
 * Runs the touch button next to the skill bar. Every 0.2 seconds it asks TouchBarHelper for a
 * target, and when the target changes it swaps the sprite and effect. Every frame the button fades
 * toward full alpha when there is a target and toward zero when there is none. The normal skill
 * button gets the complementary alpha. Pressing the image calls the target's Touch and plays the
 * press animations only if that succeeds.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


namespace mainui
{
	/// <summary>
	/// 触摸栏
	/// </summary>
	internal class TouchBarLogic : mygui2.UILogic
	{
		/// 下一次更新时间
		private float _time_update;
		/// 当前检测到的对象
		private ITouchObj _target;
		/// 按钮图片
		private UnityEngine.UI.Image _image;
		/// 可视化Alpha值
		private float _alpha;
		/// 特效
		private SimpleEffect _effect;

		/// 初始化
                [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnInit()
		{
			this._time_update = 0f;
			_target = null;
			_image = base.FindChild<UnityEngine.UI.Image>("Image", false, true);
			// Starts hidden: alpha 0 disables the image and gives the normal skill button full
			// alpha.
			SetButtonAlphaAneEnable(0f);
		}

		/// 隐藏
                [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnHide()
		{
			StopEffect();
		}

		/// 更新
                [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnUpdate()
		{
			if (UnityEngine.Time.time > this._time_update)
			{
				// Limits the search to five times a second, however high the frame rate.
				this._time_update = UnityEngine.Time.time + 0.2f;
				ITouchObj obj = TouchBarHelper.FindTouchObj();
				// The comparison is by reference, so the same target keeps its running effect and
				// is not restarted.
				if (obj != _target)
				{
					_target = obj;
					StopEffect();
					if (obj != null)
					{
						// The sprite name is a fixed prefix plus the target's sub id, for example
						// "cp_4" from TouchTaoTuo.
						mygui_ext.SetSprite(_image, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(398182) + obj.GetSpriteSubId());
						string eft_id = obj.GetEffectId();
						if (eft_id != null)
						{
							PlayEffect(eft_id);
						}
					}
				}
			}
			int alpha = (_target != null) ? 1 : 0;
			// Once _alpha has reached 0 or 1, no more alpha calls are made until the target
			// appears or disappears.
			if (alpha == _alpha)
			{
				return;
			}
			// Moves _alpha toward the goal using deltaTime and speed 5, so the fade takes several
			// frames.
			TweenUtils.NearValue(ref _alpha, (float)alpha, UnityEngine.Time.deltaTime, 5f);
			SetButtonAlphaAneEnable(_alpha);
		}

		/// 组件按压
                [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnDown(string id)
		{
			string path = id;
			if (path == null)
			{
				return;
			}
			if (path != "Image")
			{
				return;
			}
			// The target can stop being ready during the 0.2 second gap between searches.
			bool is_null = (_target == null) || !_target.IsReady;
			if (is_null)
			{
				return;
			}
			if (!_target.Touch())
			{
				return;
			}
			PlayPress();
		}

		/// 设置按钮Alpha值
                [MethodImpl(MethodImplOptions.NoInlining)]
		private void SetButtonAlphaAneEnable(float alpha)
		{
			this._alpha = alpha;
			((Graphic)this._image).canvasRenderer.SetAlpha(alpha);
			this._image.enabled = (alpha > 0f);
			// The skill button fades the opposite way, so alpha 0.3 here gives it 0.7.
			PluginMM.mainui.skill_bar.SetNormalSkillAlpha(1f - alpha);
		}

		/// 播放按压特效
                [MethodImpl(MethodImplOptions.NoInlining)]
		private void PlayPress()
		{
			TweenUtils.PlayPress(this._image);
			PluginMM.mainui.skill_bar.PlayPressNormalSkill();
		}

		/// 播放特效
                [MethodImpl(MethodImplOptions.NoInlining)]
		private void PlayEffect(string eft_id)
		{
			// Stops any effect already running first, so _effect only ever tracks one effect.
			StopEffect();
			Vector3 pos = _image.transform.localPosition;
			_effect = base.PlayEffect(eft_id, this.gameObject, pos, 0f, -5);
		}

		/// 停止特效
                [MethodImpl(MethodImplOptions.NoInlining)]
		private void StopEffect()
		{
			if (_effect == null)
			{
				return;
			}
			_effect.StopPlay();
			_effect = null;
		}
	}
}
