/*
 * Formats a past server timestamp as a localized day and clock time, and loads prefab children
 * under a parent through coroutines; PlayEffect reuses an existing child or builds one with
 * initGameObject before showing it.
 */
using System;
using System.Collections;
using JLSGUbWRWlHBPFk832;
using resource;
using UnityEngine;

public static class SlaveUtils
{
	public static string GetTimeString(long timesecod)
	{
		// The timestamp is in seconds and is scaled to milliseconds. A gap of 0, 1 or 2 whole days
		// picks its own format. A gap of 3 to 7 days appends the count to a key. More than 7 days
		// returns an empty string.
		DateTime dateTime = TimeUtils.GetServerTimeAsDateTime();
		DateTime serverTimeAsDateTime_AtMs = TimeUtils.GetServerTimeAsDateTime_AtMs(timesecod * 1000);
		TimeSpan timeSpan = dateTime - serverTimeAsDateTime_AtMs;
		int num = timeSpan.Days;
		if (num == 0)
		{
			return Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(228392), new object[2] { serverTimeAsDateTime_AtMs.Hour, serverTimeAsDateTime_AtMs.Minute });
		}
		if (num == 1)
		{
			return Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(228422), new object[2] { serverTimeAsDateTime_AtMs.Hour, serverTimeAsDateTime_AtMs.Minute });
		}
		if (num == 2)
		{
			return Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(228452), new object[2] { serverTimeAsDateTime_AtMs.Hour, serverTimeAsDateTime_AtMs.Minute });
		}
		if (num > 7)
		{
			return "";
		}
		string text = Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(228484) + num);
		return Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(228502), new object[3] { text, serverTimeAsDateTime_AtMs.Hour, serverTimeAsDateTime_AtMs.Minute });
	}

	public static IEnumerator initGameObject(GameObject parent, string res_id, bool useworldPos = false)
	{
		string resName = PrefabBundle.GetResName(res_id);
		// Loading is skipped when a child with the resolved name already exists, so repeated calls
		// do not duplicate it.
		if (!mygui_ext.HaveChild(parent, resName))
		{
			PrefabBundle bundle = BundleManager.GetBundle<PrefabBundle>(resName, false);
			while (!bundle.IsDone)
			{
				yield return null;
			}
			GameObject gameObject = bundle.Build() as GameObject;
			if (gameObject)
			{
				// Naming the instance resName lets HaveChild and FindChild locate it later.
				gameObject.name = resName;
				gameObject.transform.SetParent(parent.transform, useworldPos);
				gameObject.SetActive(true);
			}
		}
	}

	public static IEnumerator PlayEffect(GameObject fathergo, string resid, int remaintime)
	{
		string resName = PrefabBundle.GetResName(resid);
		GameObject effect = mygui_ext.FindChild(fathergo, resName, false, true);
		if (effect == null)
		{
			yield return Task.Call(initGameObject(fathergo, resid, false));
			effect = mygui_ext.FindChild(fathergo, resName, false, true);
		}
		effect.SetActive(true);
		yield return remaintime;
		effect.SetActive(false);
	}
}
