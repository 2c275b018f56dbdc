/*
 * Subclasses Control with a public WineModel field and an empty OnAppInit override.
 */
using System.Collections.Generic;
using entity;
using strInfoDict = System.Collections.Generic.Dictionary<int, string>;

public class WineControl : Control
{
    public override void OnAppInit()
    {
    }

    public WineModel model;
}
