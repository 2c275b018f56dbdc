/*
 * Redraws the invitee list panel whenever an invitee update arrives.
 */
using System.Runtime.CompilerServices;
using mygui2;

internal partial class InviteeListPanel : MyPanel2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InviteeUpdateEvent()
    {
        this.UpdateUI();
    }
}
