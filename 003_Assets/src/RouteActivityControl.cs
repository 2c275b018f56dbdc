/*
 * Holds a route activity model; construction and app init do nothing.
 */
using UnityEngine;
internal class RouteActivityControl : Control
{
    public RouteActivityModel model;

    public RouteActivityControl()
    {
    }

    public override void OnAppInit()
    {
    }
}
