using DG.Tweening;

public class OpeActPanelFULI : OpeActivityPanel
{
}
