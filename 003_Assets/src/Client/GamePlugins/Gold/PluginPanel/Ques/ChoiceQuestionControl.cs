using UnityEngine;
using OPCode;
using ET;
using mygame;
using mygame.protobuf;
using OPGameLogic;

public class ChoiceQuestionControl : Control
{
    public ChoiceQuestionModel model;
    public override void OnAppInit()
    {

    }





}
