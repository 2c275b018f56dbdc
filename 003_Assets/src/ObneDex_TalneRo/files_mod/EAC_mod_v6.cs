/*
 * Provides two Unity UI components: a panel that stretches itself and a new child RawImage to fill
 * its parent, and a label that counts down whole seconds. Setting countDownTime clamps the value
 * at zero, looks up the Text or ArtNumber on the same GameObject, renders the value and, if it is
 * positive, starts the countdown. Update then lowers the value by one at most once per second of
 * real time, renders it again, and broadcasts CountDownEnd when it reaches zero. With show_zero
 * off, the format helpers drop a zero hour, then a zero minute.
 */
using System;

class FullScreenPanel : mygui2.MyPanel2
{

	private UnityEngine.UI.RawImage _raw_image;

	public global::UnityEngine.UI.RawImage raw_image
	{
	  
		get
		{
			return this._raw_image;
		}
	}

	/// <summary>
	/// raw_image stays null until OnInit has run and created the child image.
	/// </summary>
	protected override void OnInit()
	{
		this.InitRawImage();
	}


	/// <summary>
	/// The panel is aligned first, then the child is parented with worldPositionStays false so its
	/// full-size alignment uses local coordinates inside the panel.
	/// </summary>
	private void InitRawImage()
	{
		UnityEngine.RectTransform cachedRectTransform = base.cachedRectTransform;
		mygui_ext.AlignFullSize(cachedRectTransform);
		UnityEngine.GameObject gameObject = new UnityEngine.GameObject("fullscreen_raw_image", new Type[]
		{
			typeof(UnityEngine.RectTransform)
		});
		UnityEngine.RectTransform rectTransform = gameObject.transform as UnityEngine.RectTransform;
		rectTransform.SetParent(cachedRectTransform, false);
		mygui_ext.AlignFullSize(rectTransform);
		UnityEngine.UI.RawImage rawImage = gameObject.AddComponent<UnityEngine.UI.RawImage>();
		this._raw_image = rawImage;
	}
}

public class LabelTimer : UnityEngine.EventSystems.UIBehaviour
{
	[Serializable]
	public enum COUNTTYPE
	{
		DDHHMMSS_TYPE,
		HHMMSS_TYPE,
		MMSS_TYPE,
		SS_TYPE,
		S_TYPE
	}

	/// <summary>
	/// Takes effect only for S_TYPE with a Text label once the value is zero; EndString then
	/// replaces the whole text.
	/// </summary>
	public bool EndHide;

	public string EndString;

	public bool show_chinese;

	public bool show_zero;

	[UnityEngine.SerializeField]
	private long m_CountDownTime;


	public long countDownTime
	{
	  
		get
		{
			return this.m_CountDownTime;
		}
		set
		{
			this.m_CountDownTime = value;
			bool flag = this.m_CountDownTime >= 0L;
			if (!flag)
			{
				this.m_CountDownTime = 0L;
			}
			// Components are fetched again here because the setter can run before Start has called
			// initGO.
			this.initGO();
			this.updateLabel();
			bool flag2 = this.m_CountDownTime <= 0L;
			if (flag2)
			{
				// A zero value is rendered once but the countdown is not started, so no
				// CountDownEnd follows.
				return;
			}
			this.m_startflag = true;
			this.m_lasttime = UnityEngine.Time.time;
		}
	}


	public LabelTimer.COUNTTYPE CountDownType;

	/// <summary>
	/// Template in which every "[value]" is replaced by the formatted time; it is used whenever a
	/// Text component is present.
	/// </summary>
	public string replaceText;

	private bool m_startflag;

	private UnityEngine.UI.Text m_countDownLabel;

	private UnityEngine.UI.ArtNumber m_ArtNumber;

	private float m_lasttime;

	private void initGO()
	{
		this.m_countDownLabel = base.gameObject.GetComponent<UnityEngine.UI.Text>();
		this.m_ArtNumber = base.gameObject.GetComponent<UnityEngine.UI.ArtNumber>();
	}

	protected virtual void Start()
	{
		this.initGO();
	}

	protected virtual void Update()
	{
		bool flag = UnityEngine.Time.realtimeSinceStartup - this.m_lasttime < 1f;
		if (flag)
		{
			return;
		}
		bool flag2 = !this.m_startflag;
		if (flag2)
		{
			return;
		}
		this.m_lasttime = UnityEngine.Time.realtimeSinceStartup;
		// refreshCount sets the value to zero and clears m_startflag when the remainder is not
		// positive.
		this.refreshCount((float)(this.m_CountDownTime - 1L));
		this.updateLabel();
		bool flag3 = this.m_CountDownTime != 0L;
		if (flag3)
		{
			return;
		}
		// Fires only on the tick that reaches zero, because m_startflag is now false and later
		// frames return early.
		base.FireBroadcastEvent("CountDownEnd", null);
	}

	private void refreshCount(float remaintime)
	{
		bool flag = remaintime <= 0f;
		if (flag)
		{
			this.m_startflag = false;
			this.m_CountDownTime = 0L;
		}
		else
		{
			this.m_CountDownTime = (long)((int)remaintime);
		}
	}

	private string GetDDHHMMSS(int day, int hour, int min, int second)
	{
		string text = this.GetHHMMSS(hour, min, second);
		bool flag = day != 0;
		if (flag)
		{
			text = string.Format("{0} {1}", day, Lang.GetString("ID_DAY"));
		}
		return text;
	}

	private string GetHHMMSS(int hour, int min, int second)
	{
		string text;
		// A zero hour falls through to GetMMSS, which may in turn fall through to seconds only.
		bool flag = hour == 0 && !this.show_zero;
		if (flag)
		{
			text = this.GetMMSS(min, second);
		}
		else
		{
			bool flag2 = this.show_chinese;
			if (flag2)
			{
				text = string.Format("{0}{1}{2}{3}{4}{5}", new object[]
				{
					hour,
					Lang.GetString("ID_HOUR"),
					min,
					Lang.GetString("ID_MIN"),
					second,
					Lang.GetString("ID_SECOND")
				});
			}
			else
			{
				// Parts are not zero-padded, so 3903 seconds shows as 1:5:3.
				text = string.Format("{0}:{1}:{2}", hour, min, second);
			}
		}
		return text;
	}

	private string GetMMSS(int min, int second)
	{
		string text;
		bool flag = min == 0 && !this.show_zero;
		if (flag)
		{
			text = this.GetSS(second);
		}
		else
		{
			bool flag2 = this.show_chinese;
			if (flag2)
			{
				text = string.Format("{0}{1}{2}{3}", new object[]
				{
					min,
					Lang.GetString("ID_MIN"),
					second,
					Lang.GetString("ID_SECOND")
				});
			}
			else
			{
				text = string.Format("{0}:{1}", min, second);
			}
		}
		return text;
	}

	private string GetSS(int second)
	{
		string result;
		bool flag = !this.show_chinese;
		if (flag)
		{
			result = string.Format("{0}", second);
		}
		else
		{
			result = string.Format("{0}{1}", second, Lang.GetString("ID_SECOND"));
		}
		return result;
	}

	private void updateLabel()
	{
		// Worked example: 90061 seconds gives num 3661, day 1, hour 1, min 1, second 1.
		long num = this.m_CountDownTime % 86400L;
		int day = (int)(this.m_CountDownTime / 86400L);
		int hour = (int)(num / 3600L);
		int min = (int)(num % 3600L / 60L);
		int second = (int)(num % 60L);
		string textContent = "";
		bool flag = (this.CountDownType == LabelTimer.COUNTTYPE.DDHHMMSS_TYPE);
		if (flag)
		{
			textContent = this.GetDDHHMMSS(day, hour, min, second);
		}
		else
		{
			flag = (this.CountDownType == LabelTimer.COUNTTYPE.HHMMSS_TYPE);
			if (flag)
			{
				// Uses total hours, so days are folded into hours: 90061 seconds gives 25 hours
				// while min and second stay 1.
				int hour2 = (int)this.m_CountDownTime / 3600;
				textContent = this.GetHHMMSS(hour2, min, second);
			}
			else
			{
				flag = (this.CountDownType == LabelTimer.COUNTTYPE.MMSS_TYPE);
				if (flag)
				{
					// Likewise uses total minutes: 90061 seconds gives 1501 minutes and 1 second.
					int min2 = (int)this.m_CountDownTime / 60;
					textContent = this.GetMMSS(min2, second);
				}
				else
				{
					flag = (this.CountDownType == LabelTimer.COUNTTYPE.SS_TYPE);
					if (flag)
					{
						textContent = this.GetSS((int)this.m_CountDownTime);
					}
					else
					{
						flag = (this.CountDownType == LabelTimer.COUNTTYPE.S_TYPE);
						if (flag)
						{
							flag = this.show_chinese;
							if (flag)
							{
								textContent = string.Format("{0}{1}", this.m_CountDownTime, Lang.GetString("ID_SECOND"));
							}
							else
							{
								textContent = string.Format("{0}秒", this.m_CountDownTime);
							}
						}
					}
				}
			}
		}
		flag = this.m_countDownLabel != null;
		if (flag)
		{
			flag = (this.EndHide && this.m_CountDownTime == 0L && this.CountDownType == LabelTimer.COUNTTYPE.S_TYPE);
			if (flag)
			{
				mygui_ext.SetText(this.m_countDownLabel, this.EndString);
			}
			else
			{
				mygui_ext.SetText(this.m_countDownLabel, this.replaceText.Replace("[value]", textContent));
			}
		}
		else
		{
			// ArtNumber is used only when there is no Text component, and it receives the raw
			// seconds cast to int.
			flag = (this.m_ArtNumber != null);
			if (flag)
			{
				this.m_ArtNumber.Value = (int)this.m_CountDownTime;
			}
		}
	}
}
