/*
 * Keeps the client-side state of a laba game feature in step with the server and tells listeners
 * when it changes. Public request methods build a packet and send it, and return nothing; the
 * answer arrives later through the handlers that OnAppInit binds to each response type. Six of the
 * seven handlers replace the shared LabaInfo snapshot before raising their event, so subscribers
 * read the new state. The free-reward handler leaves LabaInfo alone and only shows a tip and
 * raises a parameterless event. OnAppInit has to run before any reply is expected, because the
 * request methods do not register anything.
 */
using System;

internal class LabaModel : Model
{
    public LabaControl control;
    /// <summary>
    /// Backing delegate for EventUpdate, raised by the info reply, the box-choose reply and
    /// TiggerEventUpdate. It is null while nobody is subscribed.
    /// </summary>
    private System.Action eventUpdate;
    /// <summary>
    /// Latest state snapshot. The info reply stores its whole message here; the other handlers
    /// store the nested laba field of their reply, which has the same type.
    /// </summary>
    public PackLaba.M2C_LABA_GET_INFO LabaInfo;
    public event System.Action EventUpdate
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        add { System.Action oldHandler, curHandler;
// Lock-free subscribe: the current handler is read, a combined handler is built, and
// CompareExchange installs it only if the field still holds the value that was read. If another
// thread changed the field in between, the loop retries, so a concurrent subscription is not lost.
// Combining with a null field yields just the new handler.
do {
  oldHandler = this.eventUpdate;
  curHandler = (System.Action)System.Delegate.Combine(oldHandler, value);
} while ((object)oldHandler != 
System.Threading.Interlocked.CompareExchange(ref this.eventUpdate, 
curHandler, oldHandler)); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        remove { System.Action oldHandler, curHandler;
// Same retry loop for unsubscribe. Delegate.Remove drops the last matching entry, returns the list
// unchanged if the handler is absent, and returns null when the last handler goes.
do {
  oldHandler = this.eventUpdate;
  curHandler = (System.Action)System.Delegate.Remove(oldHandler, value);
} while ((object)oldHandler != 
System.Threading.Interlocked.CompareExchange(ref this.eventUpdate, 
curHandler, oldHandler)); }
    }
    /// <summary>
    /// Raised with the full bonus reply after LabaInfo is updated. The accessors below use the same
    /// compare-and-swap loop as EventUpdate.
    /// </summary>
    private System.Action<PackLaba.M2C_LABA_BONUS_PLAY> eventBonusUpdate;
    public event System.Action<PackLaba.M2C_LABA_BONUS_PLAY> EventBonusUpdate
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        add { System.Action<PackLaba.M2C_LABA_BONUS_PLAY> oldHandler, curHandler;
do {
  oldHandler = this.eventBonusUpdate;
  curHandler = (System.Action<PackLaba.M2C_LABA_BONUS_PLAY>)System.Delegate.Combine(oldHandler, value);
} while ((object)oldHandler != 
System.Threading.Interlocked.CompareExchange(ref this.eventBonusUpdate, 
curHandler, oldHandler)); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        remove { System.Action<PackLaba.M2C_LABA_BONUS_PLAY> oldHandler, curHandler;
do {
  oldHandler = this.eventBonusUpdate;
  curHandler = (System.Action<PackLaba.M2C_LABA_BONUS_PLAY>)System.Delegate.Remove(oldHandler, value);
} while ((object)oldHandler != 
System.Threading.Interlocked.CompareExchange(ref this.eventBonusUpdate, 
curHandler, oldHandler)); }
    }
    /// <summary>
    /// Raised with the full push reply, the response to Xiazhu.
    /// </summary>
    private System.Action<PackLaba.M2C_LABA_PUSH> eventXiazhuResult;
    public event System.Action<PackLaba.M2C_LABA_PUSH> EventXiazhuResult
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        add { System.Action<PackLaba.M2C_LABA_PUSH> oldHandler, curHandler;
do {
  oldHandler = this.eventXiazhuResult;
  curHandler = (System.Action<PackLaba.M2C_LABA_PUSH>)System.Delegate.Combine(oldHandler, value);
} while ((object)oldHandler != 
System.Threading.Interlocked.CompareExchange(ref this.eventXiazhuResult, 
curHandler, oldHandler)); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        remove { System.Action<PackLaba.M2C_LABA_PUSH> oldHandler, curHandler;
do {
  oldHandler = this.eventXiazhuResult;
  curHandler = (System.Action<PackLaba.M2C_LABA_PUSH>)System.Delegate.Remove(oldHandler, value);
} while ((object)oldHandler != 
System.Threading.Interlocked.CompareExchange(ref this.eventXiazhuResult, 
curHandler, oldHandler)); }
    }
    /// <summary>
    /// Raised with the full box-roll reply, the response to BoxAction.
    /// </summary>
    private System.Action<PackLaba.M2C_LABA_BX_ROLLETE> eventRollEquipUpdate;
    public event System.Action<PackLaba.M2C_LABA_BX_ROLLETE> EventRollEquipUpdate
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        add { System.Action<PackLaba.M2C_LABA_BX_ROLLETE> oldHandler, curHandler;
do {
  oldHandler = this.eventRollEquipUpdate;
  curHandler = (System.Action<PackLaba.M2C_LABA_BX_ROLLETE>)System.Delegate.Combine(oldHandler, value);
} while ((object)oldHandler != 
System.Threading.Interlocked.CompareExchange(ref this.eventRollEquipUpdate, 
curHandler, oldHandler)); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        remove { System.Action<PackLaba.M2C_LABA_BX_ROLLETE> oldHandler, curHandler;
do {
  oldHandler = this.eventRollEquipUpdate;
  curHandler = (System.Action<PackLaba.M2C_LABA_BX_ROLLETE>)System.Delegate.Remove(oldHandler, value);
} while ((object)oldHandler != 
System.Threading.Interlocked.CompareExchange(ref this.eventRollEquipUpdate, 
curHandler, oldHandler)); }
    }
    /// <summary>
    /// Raised with the full auto-play reply, the response to FreePlay.
    /// </summary>
    private System.Action<PackLaba.M2C_LABA_AUTO_PLAY> eventFreeUpdate;
    public event System.Action<PackLaba.M2C_LABA_AUTO_PLAY> EventFreeUpdate
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        add { System.Action<PackLaba.M2C_LABA_AUTO_PLAY> oldHandler, curHandler;
do {
  oldHandler = this.eventFreeUpdate;
  curHandler = (System.Action<PackLaba.M2C_LABA_AUTO_PLAY>)System.Delegate.Combine(oldHandler, value);
} while ((object)oldHandler != 
System.Threading.Interlocked.CompareExchange(ref this.eventFreeUpdate, 
curHandler, oldHandler)); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        remove { System.Action<PackLaba.M2C_LABA_AUTO_PLAY> oldHandler, curHandler;
do {
  oldHandler = this.eventFreeUpdate;
  curHandler = (System.Action<PackLaba.M2C_LABA_AUTO_PLAY>)System.Delegate.Remove(oldHandler, value);
} while ((object)oldHandler != 
System.Threading.Interlocked.CompareExchange(ref this.eventFreeUpdate, 
curHandler, oldHandler)); }
    }
    
    /// <summary>
    /// Parameterless notification raised after the free-reward reply. It carries no data, and
    /// LabaInfo is not refreshed for it.
    /// </summary>
    private System.Action eventFreeCountUpdate;
    public event System.Action EventFreeCountUpdate
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        add { System.Action oldHandler, curHandler;
do {
  oldHandler = this.eventFreeCountUpdate;
  curHandler = (System.Action)System.Delegate.Combine(oldHandler, value);
} while ((object)oldHandler != 
System.Threading.Interlocked.CompareExchange(ref this.eventFreeCountUpdate, 
curHandler, oldHandler)); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        remove { System.Action oldHandler, curHandler;
do {
  oldHandler = this.eventFreeCountUpdate;
  curHandler = (System.Action)System.Delegate.Remove(oldHandler, value);
} while ((object)oldHandler != 
System.Threading.Interlocked.CompareExchange(ref this.eventFreeCountUpdate, 
curHandler, oldHandler)); }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        // Each server response type is mapped to its private handler. Adding a reply type needs a
        // line here as well as a handler, or its data never reaches this model.
        OpcodeMap.AddCallback(typeof(PackLaba.M2C_LABA_FREE_REWARD), new OpcodeMap.NetPackProbufCallback(this.ON_M2C_LABA_FREE_REWARD));
        OpcodeMap.AddCallback(typeof(PackLaba.M2C_LABA_PUSH), new OpcodeMap.NetPackProbufCallback(this.ON_M2C_LABA_PUSH));
        OpcodeMap.AddCallback(typeof(PackLaba.M2C_LABA_BX_CHOOSE), new OpcodeMap.NetPackProbufCallback(this.ON_M2C_LABA_BX_CHOOSE));
        OpcodeMap.AddCallback(typeof(PackLaba.M2C_LABA_BONUS_PLAY), new OpcodeMap.NetPackProbufCallback(this.ON_M2C_LABA_BONUS_PLAY));
        OpcodeMap.AddCallback(typeof(PackLaba.M2C_LABA_BX_ROLLETE), new OpcodeMap.NetPackProbufCallback(this.ON_M2C_LABA_BX_ROLLETE));
        OpcodeMap.AddCallback(typeof(PackLaba.M2C_LABA_GET_INFO), new OpcodeMap.NetPackProbufCallback(this.ON_M2C_LABA_GET_INFO));
        OpcodeMap.AddCallback(typeof(PackLaba.M2C_LABA_AUTO_PLAY), new OpcodeMap.NetPackProbufCallback(this.ON_M2C_LABA_AUTO_PLAY));
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ON_M2C_LABA_GET_INFO(object obj)
    {
        // The direct cast throws InvalidCastException if a different object is passed. Unlike the
        // other handlers, the whole message becomes the snapshot.
        PackLaba.M2C_LABA_GET_INFO m2C_LABA_GET_INFO = (PackLaba.M2C_LABA_GET_INFO)obj;
        this.LabaInfo = m2C_LABA_GET_INFO;
        // With no subscribers the delegate field is null, and invoking it would throw
        // NullReferenceException, so the handler returns after storing the data.
        if (this.eventUpdate == null)
        {
            return;
        }
        this.eventUpdate();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Xiazhu(int times)
    {
        // Sends the multiplier as given, with no range check on the client; the outcome arrives in
        // ON_M2C_LABA_PUSH and EventXiazhuResult.
        PackLaba.C2M_LABA_PUSH c2M_LABA_PUSH = new PackLaba.C2M_LABA_PUSH();
        c2M_LABA_PUSH.multi = times;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_LABA_PUSH, c2M_LABA_PUSH);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ON_M2C_LABA_PUSH(object obj)
    {
        PackLaba.M2C_LABA_PUSH m2C_LABA_PUSH = (PackLaba.M2C_LABA_PUSH)obj;
        // The snapshot is replaced before the event fires, so a subscriber reading LabaInfo sees
        // the state that matches the reply it receives.
        this.LabaInfo = m2C_LABA_PUSH.laba;
        if (this.eventXiazhuResult == null)
        {
            return;
        }
        this.eventXiazhuResult(m2C_LABA_PUSH);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void TiggerEventUpdate()
    {
        // Re-raises EventUpdate without new data, so views can refresh from the current LabaInfo;
        // the box-choose handler reuses it as well.
        if (this.eventUpdate == null)
        {
            return;
        }
        this.eventUpdate();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void BonusPlay(int color)
    {
        // The chosen color is sent as an int; its reply is handled by ON_M2C_LABA_BONUS_PLAY.
        PackLaba.C2M_LABA_BONUS_PLAY c2M_LABA_BONUS_PLAY = new PackLaba.C2M_LABA_BONUS_PLAY();
        c2M_LABA_BONUS_PLAY.color = color;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_LABA_BONUS_PLAY, c2M_LABA_BONUS_PLAY);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ON_M2C_LABA_BONUS_PLAY(object obj)
    {
        PackLaba.M2C_LABA_BONUS_PLAY m2C_LABA_BONUS_PLAY = (PackLaba.M2C_LABA_BONUS_PLAY)obj;
        // The snapshot is updated even when no one listens to EventBonusUpdate, so later readers
        // of LabaInfo still see the post-bonus state.
        this.LabaInfo = m2C_LABA_BONUS_PLAY.laba;
        if (this.eventBonusUpdate == null)
        {
            return;
        }
        this.eventBonusUpdate(m2C_LABA_BONUS_PLAY);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void FreePlay()
    {
        // The auto-play request has no fields set; the server reply comes back through
        // ON_M2C_LABA_AUTO_PLAY.
        PackLaba.C2M_LABA_AUTO_PLAY c2M_LABA_AUTO_PLAY = new PackLaba.C2M_LABA_AUTO_PLAY();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_LABA_AUTO_PLAY, c2M_LABA_AUTO_PLAY);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ON_M2C_LABA_AUTO_PLAY(object obj)
    {
        PackLaba.M2C_LABA_AUTO_PLAY m2C_LABA_AUTO_PLAY = (PackLaba.M2C_LABA_AUTO_PLAY)obj;
        this.LabaInfo = m2C_LABA_AUTO_PLAY.laba;
        if (this.eventFreeUpdate == null)
        {
            return;
        }
        this.eventFreeUpdate(m2C_LABA_AUTO_PLAY);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void BoxChoose(System.Collections.Generic.List<int> ids)
    {
        PackLaba.C2M_LABA_BX_CHOOSE c2M_LABA_BX_CHOOSE = new PackLaba.C2M_LABA_BX_CHOOSE();
        // The caller's list object is assigned, not copied, so changing it after this call also
        // changes what this request object holds.
        c2M_LABA_BX_CHOOSE.choose_ids = ids;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_LABA_BX_CHOOSE, c2M_LABA_BX_CHOOSE);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ON_M2C_LABA_BX_CHOOSE(object obj)
    {
        PackLaba.M2C_LABA_BX_CHOOSE m2C_LABA_BX_CHOOSE = (PackLaba.M2C_LABA_BX_CHOOSE)obj;
        // No dedicated event exists for this reply: the snapshot is stored and the general
        // EventUpdate is raised through TiggerEventUpdate.
        this.LabaInfo = m2C_LABA_BX_CHOOSE.laba;
        this.TiggerEventUpdate();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void BoxAction(int times = 1)
    {
        // The roll count defaults to 1 when the caller gives none; the result arrives in
        // ON_M2C_LABA_BX_ROLLETE.
        PackLaba.C2M_LABA_BX_ROLLETE c2M_LABA_BX_ROLLETE = new PackLaba.C2M_LABA_BX_ROLLETE();
        c2M_LABA_BX_ROLLETE.times = times;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_LABA_BX_ROLLETE, c2M_LABA_BX_ROLLETE);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ON_M2C_LABA_BX_ROLLETE(object obj)
    {
        PackLaba.M2C_LABA_BX_ROLLETE m2C_LABA_BX_ROLLETE = (PackLaba.M2C_LABA_BX_ROLLETE)obj;
        // Replaced before EventRollEquipUpdate fires, as in the other reply handlers.
        this.LabaInfo = m2C_LABA_BX_ROLLETE.laba;
        if (this.eventRollEquipUpdate == null)
        {
            return;
        }
        this.eventRollEquipUpdate(m2C_LABA_BX_ROLLETE);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void FreeGet()
    {
        // Claims the free reward with an empty request; ON_M2C_LABA_FREE_REWARD handles the reply.
        PackLaba.C2M_LABA_FREE_REWARD c2M_LABA_FREE_REWARD = new PackLaba.C2M_LABA_FREE_REWARD();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_LABA_FREE_REWARD, c2M_LABA_FREE_REWARD);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ON_M2C_LABA_FREE_REWARD(object obj)
    {
        PackLaba.M2C_LABA_FREE_REWARD m2C_LABA_FREE_REWARD = (PackLaba.M2C_LABA_FREE_REWARD)obj;
        // The reply's fields are not read. A fixed localized tip is shown, and LabaInfo keeps its
        // previous value.
        BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(166)), false, false);
        // Listeners get only a signal and must read any counts from elsewhere, since this handler
        // passes nothing on.
        if (this.eventFreeCountUpdate == null)
        {
            return;
        }
        this.eventFreeCountUpdate();
    }
}
