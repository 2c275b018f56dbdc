/*
 * Subclasses Control and exposes a public ChoiceQuestionModel field named model.
 */
using UnityEngine;

public class ChoiceQuestionControl : Control
{
    public ChoiceQuestionModel model;
    /// <summary>
    /// Overrides the app-initialization hook with an empty body, so it does nothing.
    /// </summary>
    public override void OnAppInit()
    {

    }





}
