using mygui2;

// 基因升级面板, 由 GeneControl.ShowUpgradePanel 打开; 它的界面由同名的 prefab 给出
public class GeneUpgradePanel : MyPanel2
{
}
