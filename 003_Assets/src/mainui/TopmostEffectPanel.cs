/*
 * An internal panel type in mainui that adds no members to MyPanel2.
 */
using mygui2;
using easing;

namespace mainui
{
    class TopmostEffectPanel : MyPanel2
    {
    }
}
