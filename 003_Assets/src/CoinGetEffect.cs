/*
 * Animates a UI item that fades in while rising a random height, pauses, then fades out while
 * rising 120 more units. Update advances the Task each frame to step the animation. The horizontal
 * position stays fixed for the whole animation, either random or the item's own anchored x.
 */
using UnityEngine;
using System;
using System.Collections;
using mygui2;
using UnityEngine.UI;

public class CoinGetEffect : MonoBehaviour
{
    public List fatherList;
    public bool randxFlag;
    public float show_time;
    public int stop_time;
    public float hide_time;



    private float m_posx;
    
    private Task m_task;


    void Start()
    {
        if (m_task == null)
            m_task = new Task(false);
        m_task.Start(_GetItemTask(gameObject));

        // Int overload of Random.Range: the max is exclusive, so x falls between -408 and 210.
        if (randxFlag)
            m_posx = UnityEngine.Random.Range(-408, 211);
        else
        {
            RectTransform trans = gameObject.transform as RectTransform;
            m_posx = trans.anchoredPosition.x;
        }
    }

    void Update()
    {
        if (m_task != null)
        {
            m_task.Update();
        }
    }

    IEnumerator _GetItemTask(GameObject item)
    {
        Action remove_action = delegate
        {
            fatherList.RemoveItem(item);
        };
        // Registers removal of the item from fatherList with Task.SetLeave.
        Task.SetLeave(remove_action);

        CanvasGroup canvasGroup = GameObjectUtils.GetOrCreateComponent<CanvasGroup>(item);
        // Starts invisible so the item does not show at full alpha before the first step.
        canvasGroup.alpha = 0;

        RectTransform trans = item.transform as RectTransform;
        float posy_start = trans.anchoredPosition.y;
        trans.anchoredPosition = new Vector2(m_posx, posy_start);

        float start_time_show = TweenUtils.GetTimeNow(true);

        // Int range 100 to 299; Mathf.Lerp clamps its rate, so the show phase ends exactly this
        // far above the start.
        float randx = UnityEngine.Random.Range(100, 300);

        while (true)
        {
            float rate_show = TweenUtils.GetRate(start_time_show, true, show_time, null);

            canvasGroup.alpha = UnityEngine.Mathf.Lerp(0, 1, rate_show);

            float posy_add = UnityEngine.Mathf.Lerp(0, randx, rate_show);

            trans.anchoredPosition = new Vector2(m_posx, posy_start + posy_add);

            if (rate_show >= 1)
            {
                break;
            }
            yield return null;
        }

        yield return stop_time;

        float start_time_hide = TweenUtils.GetTimeNow(true);
        // The hide phase rises from where the show phase stopped: a start of 0 and randx of 150
        // gives 150 up to 270.
        float posy_start_hide = trans.anchoredPosition.y;

        while (true)
        {
            float rate_hide = TweenUtils.GetRate(start_time_hide, true, hide_time, null);

            float alpha = UnityEngine.Mathf.Lerp(1, 0, rate_hide);
            canvasGroup.alpha = alpha;

            float posy_add_hide = UnityEngine.Mathf.Lerp(0, 120, rate_hide);

            trans.anchoredPosition = new Vector2(m_posx, posy_start_hide + posy_add_hide);

            if (rate_hide >= 1)
            {
                break;
            }
            yield return null;
        }
    }

    void OnDisable()
    {
    }
}
