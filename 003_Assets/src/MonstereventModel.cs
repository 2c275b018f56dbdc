/*
 * Keeps the latest monster event message from the server and tells subscribers when it changes.
 * OnAppInit registers SendRecv for the M2C_MONSTER_EVENT_ACT opcode, so OnAppInit must run before
 * any message can be received. Each message replaces data, and then the onUpdate handlers run.
 */
using UnityEngine;
using System.Collections.Generic;
using PackMonsterEvent;
using System;

public class MonstereventModel : Model
{
	public MonstereventControl control;
	public M2C_MONSTER_EVENT_ACT data;

	/// <summary>
	/// Backing delegate for onUpdate; it is null while no handler is subscribed.
	/// </summary>
	private Action updateHandler;
	public event Action onUpdate
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		add
		{
			Action prevHandler;
			Action newValue;
			// The loop repeats whenever another thread changed updateHandler between the read and
			// the swap, so concurrent subscribe or unsubscribe calls are not lost.
			do
			{
				prevHandler = updateHandler;
				newValue = (Action)System.Delegate.Combine(prevHandler, value);
			} while(prevHandler != System.Threading.Interlocked.CompareExchange(ref updateHandler, newValue, prevHandler));
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		remove
		{
			Action prevHandler;
			Action newValue;
			do
			{
				prevHandler = updateHandler;
				newValue = (Action)System.Delegate.Remove(prevHandler,value);
			}  while(prevHandler != System.Threading.Interlocked.CompareExchange(ref updateHandler, newValue, prevHandler));
		}
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_MONSTER_EVENT_ACT, SendRecv, typeof(M2C_MONSTER_EVENT_ACT));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void OnRestart()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void updateNotify()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void SendRecv(object obj)
    {
        // The as cast leaves data null when the object is not an M2C_MONSTER_EVENT_ACT.
        data = obj as M2C_MONSTER_EVENT_ACT;

        // Handlers run synchronously after data is set, so they see the new message.
        if (updateHandler != null)
            updateHandler();

    }
}
