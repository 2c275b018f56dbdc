/*
 * Holds a reference to its control; initialization does nothing.
 */
using entity;

class ActivityMainModel :
    Model
{
    public ActivityMainControl control;

    public override void OnAppInit()
    {
    }
}
