// Hot keys of the message boxes BabelMainPanel opens (passed where the box takes its confirm timeout): None, no hot key.
static class HotKeyManager
{
    public const int None = 0;
}
