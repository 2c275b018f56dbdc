/*
 * Applies a date score change and animates it. OnShow clamps the model's Score plus AddValue to
 * 0..100, writes it back, and starts a coroutine that moves the slider from the old fraction to
 * the new one. The coroutine shows the parent's dialog text, waits, plays an up or down effect,
 * and slides at 0.3 per second. At a score of 100 it shows a help popup for the next matching
 * detail entry. It then waits, sets the parent to its end step and hides the panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GoddnessDateQifenPanel : mygui2.MyPanel2
	{
		protected override void OnInit()
		{
			base.OnInit();
			this._slider = base.FindChild<ClipSlider>("ProgressBar", false, true);
		}

		protected override void OnShow()
		{
			int from = PluginMM.goddness_date.model.Score;
			// Example: Score 90 with AddValue 25 gives 115, which is clamped to 100, so the slider
			// runs from 0.9 to 1.0.
			int to = PluginMM.goddness_date.model.Score + this.AddValue;
			if (to > 100)
			{
				to = 100;
			}
			else if (to < 0)
			{
				to = 0;
			}
			// The score is stored before the animation starts, so the check after the loop sees
			// the clamped value.
			PluginMM.goddness_date.model.Score = to;
			this.StartTask("update", this._UpdatePos(from / 100f, to / 100f));
		}

		private IEnumerator _UpdatePos(float from, float to)
		{
			this._slider.Value = from;
			SimpleEffect effect = null;
			if (!string.IsNullOrEmpty(this.CallBackText))
			{
				this.Parent.SetDialogText(this.CallBackText);
			}
			yield return 500;
			if (this.AddValue > 0)
			{
				effect = this.PlayEffect("EffectUp", this.FindChild("EffectPoint", false, true), Vector2.zero, 1.5f, -5);
			}
			else
			{
				effect = this.PlayEffect("EffectDown", this.FindChild("EffectPoint", false, true), Vector2.zero, 1.5f, -5);
			}
			// If the task leaves early, the playing effect is still stopped.
			Task.SetLeave(delegate
			{
				if (effect != null)
				{
					effect.StopNow();
					effect = null;
				}
			});
			while (true)
			{
				float value = 0f;
				if (to >= from)
				{
					value = this._slider.Value + Time.deltaTime * 0.3f;
					if (value > to)
					{
						break;
					}
				}
				else
				{
					value = this._slider.Value - Time.deltaTime * 0.3f;
					if (this._slider.Value < to)
					{
						break;
					}
				}
				this._slider.Value = value;
				yield return null;
			}
			// The loop exits once a step passes the target, so the slider is snapped to the exact
			// value.
			this._slider.Value = to;
			if (PluginMM.goddness_date.model.Score >= 100)
			{
				GoddnessDateModel model = PluginMM.goddness_date.model;
				entity.GoddessYifuDetail detail = null;
				foreach (entity.GoddessYifuDetail item in DB.GoddessYifuDetailList)
				{
					// Picks the entry for this goddess whose times is one more than ScoreTimes.
					if (item.goddess_id == model.GoddessID && item.times == model.ScoreTimes + 1)
					{
						detail = item;
						break;
					}
				}
				if (detail != null)
				{
					string desc = detail.desc_open;
					if (!PluginMM.func_open.IsFuncOpen(292))
					{
						desc = detail.desc_close;
					}
					desc = this.GetStringWithParams(desc, detail.desc_values);
					CommonHelpPanel.ShowHelp(DB.GoddessBaseMap[model.GoddessID].goddess_nick, Lang.GetString("goddess_date_qifen_tip", new object[]
					{
						detail.times - 1,
						detail.times,
						desc
					}), TextAnchor.UpperCenter);
				}
			}
			yield return 1000;
			this.Parent.SetStep(GoddnessDateDialogPanel.CurrentStep.end);
			this.Hide();
		}

		/// <summary>
		/// Fills at most three integer placeholders; an array longer than three gives an empty
		/// string.
		/// </summary>
		private string GetStringWithParams(string basestr, int[] x)
		{
			if (x.Length == 0)
			{
				return basestr;
			}
			if (x.Length == 1)
			{
				return string.Format(basestr, x[0]);
			}
			if (x.Length == 2)
			{
				return string.Format(basestr, x[0], x[1]);
			}
			if (x.Length == 3)
			{
				return string.Format(basestr, new object[]
				{
					x[0],
					x[1],
					x[2]
				});
			}
			return "";
		}

		protected override void OnHide()
		{
		}

		public override bool OnPressBack()
		{
			return true;
		}

		private ClipSlider _slider;

		public int AddValue;

		public string CallBackText;

		public GoddnessDateDialogPanel Parent;
	}
