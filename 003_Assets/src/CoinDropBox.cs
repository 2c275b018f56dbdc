/*
 * Handles coins that land in a collection box. Each collision looks up coin data by the colliding
 * object's name, then plays a sound, may fire a rate event, and grants the item for this box's
 * type. The coin is then destroyed and a position config is saved for its parent. Start and Update
 * are empty, so all work happens in the physics callbacks.
 */
#region

using System.Runtime.CompilerServices;
using UnityEngine;

#endregion

public class CoinDropBox : MonoBehaviour
{
    /// <summary>
    /// This box's kind is passed with every granted item and position save, and only the value 1
    /// also fires the rate event.
    /// </summary>
    public int type;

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
            Log.LogError("box not know coin", thisname);
        }
        else
        {
            if (coinBase.type == 1)
            {
                SoundManager.PlayUISound(50021);
            }
            else if (coinBase.type == 2 || coinBase.type == 3)
            {
                if (type == 1)
                {
                    PluginMM.rating.FireRateEvent(1);
                }

                SoundManager.PlayUISound(50022);
            }

            PluginMM.coindozer.model.SendGetItem(coinBase, type);
        }

        var coinTransfrom = coin.gameObject.transform.parent;
        Object.Destroy(coin.gameObject);
        PluginMM.coindozer.model.SavePosConfig(coinTransfrom.gameObject, type);
    }
}
