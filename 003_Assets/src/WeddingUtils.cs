/*
 * Builds display text for a wedding and reads per-wedding red-flag states from the wedding model
 * held by PluginMM. Both flag lookups scan the same list and differ only in which nullable flag
 * they return.
 */
using entity;
using System.Runtime.CompilerServices;

public static class WeddingUtils
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string getWeddingNameStr(Wedding info)
    {
        string str;
        // Types 1 to 3 each wrap wedname between a prefix of their own and a suffix they share;
        // any other type returns wedname unchanged.
        if(info.type == 1)
        {
            str = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230988) + info.wedname + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(221844);
        }
        else
        {
            if(info.type == 2)
                str = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(231018) + info.wedname + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(221844);
            else if(info.type == 3)
                str = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(231052) + info.wedname + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(221844);
            else
                str = info.wedname;
        }
        return str;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool hasInviteCardFlag(int wedid)
    {
        WeddingModel model = PluginMM.wedding.model;
        bool flag = false;
        // With no list yet, every wedding reads as unflagged.
        if(model.redflaglist == null)
            return flag;
        for(int i = 0; i < model.redflaglist.Count; i++)
        {
            // wedid is widened to long for the comparison. Only the first entry with a matching id
            // is used, so later duplicates are ignored.
            if((long)model.redflaglist[i].weding_id == wedid)
            {
                // A null flag counts as false, so a result of true needs an explicit true value.
                flag = model.redflaglist[i].redflag_card ?? false;
                break;
            }
        }
        return flag;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool hasReqFlag(int wedid)
    {
        WeddingModel model = PluginMM.wedding.model;
        bool flag = false;
        if(model.redflaglist == null)
            return flag;
        for(int i = 0; i < model.redflaglist.Count; i++)
        {
            if((long)model.redflaglist[i].weding_id == wedid)
            {
                // Same search as hasInviteCardFlag, but it returns the redflag_app field instead
                // of the card flag.
                flag = model.redflaglist[i].redflag_app ?? false;
                break;
            }
        }
        return flag;
    }
}
