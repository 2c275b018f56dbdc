using mygui2;

// 世界杯入口: 各按钮的红点由 WorldCupControl.CheckRedDot 挂在 MainPanel/btn_xxx/flag
public class WorldCupEnterPanel : MyPanel2
{
    WorldCupModel _model;

    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.worldcup.model;
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
        case "btn_close":
            Hide();
            break;
        case "btn_help":
            PluginMM.worldcup.ShowHelp();
            break;
        case "btn_day":     // 小组预测
            _model.GetTeamPredictList();
            new WorldCupTeamPredictPanel().Show();
            break;
        case "btn_team":    // 冠军预测
            _model.GetChampionPredictList();
            new WorldCupChampionPredictPanel().Show();
            break;
        case "btn_guess":   // 小组竞猜
            new WorldCupTeamGuessPanel().Show();
            break;
        case "btn_last":    // 决赛竞猜
            _model.GetFinalGuessList();
            new WorldCupFinalGuessPanel().Show();
            break;
        }
    }
}
