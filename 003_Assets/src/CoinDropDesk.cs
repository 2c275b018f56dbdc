/*
 * Plays a landing sound when a coin hits the desk, chosen by the type of the coin data looked up
 * from the colliding object's name. Unlike the box, it neither destroys the coin nor grants
 * anything.
 */
#region

using System.Runtime.CompilerServices;
using UnityEngine;

#endregion

public class CoinDropDesk : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnTriggerEnter(Collider other)
    {
        Log.LogInfo("进入{0}", other.tag);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnCollisionEnter(Collision coin)
    {
        var thisname = coin.gameObject.name;
        var coinBase = PluginMM.coindozer.model.GetCoininfoByName(thisname);
        if (coinBase == null)
        {
            Log.LogError("Desk not know coin", thisname);
        }
        else if (coinBase.type == 1)
        {
            SoundManager.PlayUISound(50019);
        }
        else if (coinBase.type == 2)
        {
            SoundManager.PlayUISound(50020);
        }
        else if (coinBase.type == 3)
        {
            SoundManager.PlayUISound(50020);
        }
    }
}
