/*
 * Loads an egg display under a parent object and switches its stage images, shake animation and
 * two glow effects. LoadRes must finish first: it builds the idle egg, shows stage 0, adds both
 * effects hidden and caches the Animator last, and the effect methods do nothing while that
 * Animator is null. setEggShake records the requested state so setAllEffectOn can restore it after
 * setAllEffectoff.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using resource;

public class EggStateManager : MonoBehaviour
{
    public GameObject Fatherobj;
    public int Eggtype;

    GameObject m_eggidleObj;
    GameObject m_eggopenObj;
    Animator m_idleEggAni;
    GameObject m_effectGo;
    GameObject m_effectHuangGo;

    bool lastflag = false;

    public IEnumerator LoadRes(GameObject fatherobj, string res_id)
    {
        if (fatherobj == null)
        {
            Log.LogError("fatherobj is null");
            yield break;
        }
        Fatherobj = fatherobj;
        m_eggidleObj = new GameObject();
        m_eggidleObj.name = "eggidle";

        yield return Task.Call(initGameObject(m_eggidleObj, res_id));

        m_eggidleObj.transform.SetParent(fatherobj.transform, false);
        showEggstate(m_eggidleObj, 0);

        yield return Task.Call(initGameObject(fatherobj, "effect_yuanbao_fangguang2", false));

        string res_name = PrefabBundle.GetResName("effect_yuanbao_fangguang2");
        m_effectGo = mygui_ext.FindChild(fatherobj, res_name);
        m_effectGo.SetActive(false);

        yield return Task.Call(initGameObject(fatherobj, "effect_yuanbao_fangguang04", false));

        res_name = PrefabBundle.GetResName("effect_yuanbao_fangguang04");
        m_effectHuangGo = mygui_ext.FindChild(fatherobj, res_name);
        m_effectHuangGo.SetActive(false);
        // Assigned last, so a non-null Animator means both effect objects were already found.
        m_idleEggAni = mygui_ext.FindChild(m_eggidleObj, "egg1").GetComponent<Animator>();
    }

    public GameObject GetClickAreaGO(int pos)
    {
        return mygui_ext.FindChild(m_eggidleObj, "clickarea" + pos);
    }

    void showEggstate(GameObject parent, int state)
    {
        // Only the child named egg1_ plus state stays active among egg1_0 to egg1_8, so state 3
        // shows egg1_3, and a state outside 0 to 8 hides all nine.
        int s = 0;
        while (s <= 8)
        {
            if (s == state)
            {
                mygui_ext.FindChild(parent, "egg1_" + s).SetActive(true);
            }
            else
            {
                mygui_ext.FindChild(parent, "egg1_" + s).SetActive(false);
            }
            s++;
        }
    }

    public static IEnumerator initGameObject(GameObject parent, string res_id, bool showflag = true)
    {
        // Waits a frame at a time until the bundle is done; the built instance takes the resolved
        // name so callers can find it with FindChild, and nothing is attached if Build yields no
        // GameObject.
        string res_name = PrefabBundle.GetResName(res_id);
        var bundle = BundleManager.GetBundle<PrefabBundle>(res_name);
        while (!bundle.IsDone)
        {
            yield return null;
        }
        var svcfg = bundle.Build() as GameObject;
        if (svcfg != null)
        {
            svcfg.name = res_name;
            svcfg.SetActive(showflag);
            svcfg.transform.SetParent(parent.transform, false);
        }
    }

    public void setEggShake(bool flag)
    {
        // Stored before the null check, so a call made before loading ends is still reapplied by
        // setAllEffectOn.
        lastflag = flag;
        if (m_idleEggAni == null)
        {
            return;
        }
        m_idleEggAni.SetBool("run", flag);
        // Exactly one of the two effects shows: one while shaking, the other when still.
        m_effectHuangGo.SetActive(flag);
        m_effectGo.SetActive(!flag);
    }

    public void setAllEffectoff()
    {
        if (m_idleEggAni == null)
        {
            return;
        }
        m_idleEggAni.SetBool("run", false);
        m_effectHuangGo.SetActive(false);
        m_effectGo.SetActive(false);
    }

    public void setAllEffectOn()
    {
        setEggShake(lastflag);
    }

    public void PlayOpenAni(int state)
    {
        showEggstate(m_eggidleObj, state);
    }    
}
