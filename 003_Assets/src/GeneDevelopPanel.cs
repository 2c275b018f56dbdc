using mygui2;

// 基因培养面板, 由 GeneControl.ShowDevelopPanel 打开; 它的界面由同名的 prefab 给出
public class GeneDevelopPanel : MyPanel2
{
}
