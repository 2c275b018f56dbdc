// Effect names LinWeiTaskControl plays on the main UI (kept inside the class: entity.EffectType is another thing).
partial class LinWeiTaskControl
{
    static class EffectType
    {
        public const string EFFECT_BUTTON_SEL = "EFFECT_BUTTON_SEL";   // effect resource, value not fixed by the code
    }
}
