/*
 * Declares an empty internal panel type; all its behaviour comes from MyPanel2.
 */
using mygui2;
using UnityEngine;


namespace autoPlay
{
    internal class AutoPlayStatusPanel : MyPanel2
    {
    }
    
}
