/*
 * Panel that shows the main role's TryTaoTuoTime as a fraction of GetTaotuoTryNumber on the CD
 * image fill. It subscribes to the main role change event in OnInit and unsubscribes in OnTerm. It
 * refuses to show, or hides while visible, whenever CanTaotuo is false.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TaotuoPanel : mygui2.MyPanel2
{
	private Image _cd;

	protected override void OnInit()
	{
        PluginMM.mainRole.MainRoleChangeEvent += HandleMainRoleChangeEvent;
        _cd = FindChild<Image>("CD_Image", false, true);
        base.OnInit();
	}

	protected override void OnShow ()
	{
        if(PluginMM.mainRole.CanTaotuo() == false)
        {
            base.Hide();
            return;
        }
        UpdateUI();
	}
	
    public void InitCD()
    {
        if(_cd == null)
        {
            return;
        }
        // Empties the fill, so the next UpdateUI animates up from zero.
        _cd.fillAmount = 0.0f;
    }

    protected override void OnTerm()
    {
        PluginMM.mainRole.MainRoleChangeEvent -= HandleMainRoleChangeEvent;
    }
        
    private void HandleMainRoleChangeEvent()
    {
        bool bCanTaoTuo = PluginMM.mainRole.CanTaotuo() ? true : false;
        if (base.Visible)
        {
            if (false == bCanTaoTuo)
            {
                base.Hide();
                return;
            }
        }
    }

	public void UpdateUI()
	{
        if (base.Visible == false)
        {
            return;
        }

        var target = PluginMM.mainRole;
        var tryNumber = target.TryTaoTuoTime;
        var maxTryNumber = target.GetTaotuoTryNumber();

        // The float cast avoids integer division; for example, 1 try of 3 gives 0.333.
        SetPercent((float)tryNumber / maxTryNumber);
	}

    private void SetPercent(float percent)
    {
        TweenUtils.Pingpong(gameObject, 1.2f, 0.1f);

        StartTask("SetPercent", _SetPercent(percent));
    }

    private IEnumerator _SetPercent(float percent)
    {
        float current = _cd.fillAmount;
        // The fill only animates upward. If the target is at or below the current fill, the loop
        // is skipped and the fill snaps to the target.
        while (current < percent)
        {
            TweenUtils.AddRate(ref current, true, 3f);
            _cd.fillAmount = current;
            yield return null;
        }
        _cd.fillAmount = percent;
    }
}
