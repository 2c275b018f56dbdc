// State of one event of the event list (EventWanfaDetail.status): Start = not done yet, the first such is scrolled to.
enum ELogState
{
    Start = 0,
}
