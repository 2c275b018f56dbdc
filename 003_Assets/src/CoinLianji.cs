/*
 * Counts a combo of item drops that each arrive within spacetime seconds of the last, and shows it
 * on a fading panel. dropitem stamps each drop and raises the shared static count. Update draws
 * the count and the remaining window each frame, and resets everything once the window lapses.
 * Start must run first, since it finds the child objects both methods use.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinLianji : MonoBehaviour
{
    public float spacetime;
    public static int lianjinum;
    private ArtText m_lianjitext;
    private ClipSlider m_lianjiexp;
    private GameObject twiceGO;
    private CanvasGroup m_rootGo;
    private float m_lasttime;

    private void Start()
    {
        m_rootGo = GameObjectUtils.GetOrCreateComponent<CanvasGroup>(gameObject);
        m_rootGo.alpha = 0f;
        m_lianjitext = mygui_ext.FindChild(gameObject, "m_lianjitext")
            .GetComponent<ArtText>();
        m_lianjiexp = mygui_ext.FindChild(gameObject, "m_lianjiexp")
            .GetComponent<ClipSlider>();
        twiceGO = mygui_ext.FindChild(gameObject, "twice");
        lianjinum = 0;
    }

    public void dropitem()
    {
        var realtimeSinceStartup = Time.realtimeSinceStartup;
        twiceGO.SetActive(false);
        var flag = true;
        if (m_lasttime > 0f)
        {
            // A drop chains only if it comes less than spacetime after the previous one, and the
            // first drop (m_lasttime still 0) never does.
            flag = !(realtimeSinceStartup - m_lasttime < spacetime);
        }

        if (!flag)
        {
            lianjinum++;
            // The first drop only starts the chain, so with drops 0.5 s apart and spacetime 1 the
            // fifth drop reaches count 4 and shows twice.
            var flag2 = lianjinum < 4;
            if (!flag2 && !twiceGO.IsActive())
            {
                twiceGO.SetActive(true);
            }
        }

        m_lasttime = Time.realtimeSinceStartup;
    }

    private void Update()
    {
        var flag = m_lasttime != 0f;
        if (flag)
        {
            var realtimeSinceStartup = Time.realtimeSinceStartup;
            var flag2 = realtimeSinceStartup - m_lasttime < spacetime;
            if (flag2)
            {
                flag2 = lianjinum > 0;
            }

            if (flag2)
            {
                m_rootGo.alpha = 1f;
                m_lianjitext.text = lianjinum.ToString();
                // This is the fraction of the window left. With spacetime 2 and 0.5 s since the
                // last drop, it is (2 - 0.5) / 2 = 0.75.
                m_lianjiexp.Value = (spacetime - realtimeSinceStartup + m_lasttime) / spacetime;
            }
            else
            {
                m_rootGo.alpha = 0f;
                lianjinum = 0;
                m_lianjitext.text = lianjinum.ToString();
                m_lianjiexp.Value = 0f;
                if (twiceGO.IsActive())
                {
                    twiceGO.SetActive(false);
                }
            }
        }
    }
}
