using GameBase.SurpassGM2;
using mygui2;
using spec;
using GameBase.Spec;
using GameBase;
using easing;
using cmyspec;

namespace mainui
{
    class TopmostEffectPanel : MyPanel2
    {
    }
}
