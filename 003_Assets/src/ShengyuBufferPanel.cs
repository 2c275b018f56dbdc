/*
 * Shows the "top" section while the model's left_bazhu_num is positive; otherwise it hides "top",
 * shows btn_reward and runs a looping task that writes a countdown to next_bazhu_timestamp on that
 * button. The panel listens for model updates only between OnShow and OnHide.
 */
using System.Collections;
using System.Runtime.CompilerServices;

public class ShengyuBufferPanel : mygui2.MyPanel2
{
	private ShengYuModel _model;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		base.OnInit();
		_model = PluginMM.sheng_yu.model;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		// The handler is removed in OnHide, so updates reach the panel only while it is shown.
		_model.EventSimpleInfoUpdate += UpdateUI;
		UpdateUI();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
		_model.EventSimpleInfoUpdate -= UpdateUI;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateUI()
	{
		bool flag = _model.SimpleInfo != null;
		if (!flag)
		{
			return;
		}
		// Zero or a negative count both take this branch.
		if (_model.SimpleInfo.left_bazhu_num <= 0)
		{
			base.SetActive("top", false);
			base.SetActive("btn_reward", true);
			StartTask("task", _CheckExpire());
			return;
		}
		StopTask("task");
		base.SetActive("top", true);
		base.SetActive("btn_reward", false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator _CheckExpire()
	{
		// The expiry is read once, when the task starts.
		int expire = _model.SimpleInfo.next_bazhu_timestamp;
		while (true)
		{
			int now = TimeUtils.GetServerTimeSec();
			int left = expire - now;
			// A passed expiry shows zero: expire 100 and now 130 give -30, which becomes 0.
			if (left < 0)
			{
				left = 0;
			}
			SetText("btn_reward", TimeUtils.Format_Time_By_Seconds(left, false));
			// The loop never exits by itself; only the StopTask call in UpdateUI ends it.
			yield return 500;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
	}
}
