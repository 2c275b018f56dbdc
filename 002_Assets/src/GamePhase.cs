// 启动流程的阶段, 用于上报 (ReportControl.ReportPhase) 和出错提示
public enum GamePhase
{
    None = 0,
    InitApp,
    Start_Base,
    Init_Share_Assets,
    Check_Lost_Res,
    Get_Server_List,
    Show_Enter_Panel,
    Login_Game_Server,
    Init_Private_Assets,
    Load_Plugin,
    GatewayServer,
    GetRoleList,
    SelectRole,
    BeforeCreateRole,
    CreateRoleSucc,
    EnterGame,
    StartLoadScene,
    FirstEnterScene,
    Restart,
}
