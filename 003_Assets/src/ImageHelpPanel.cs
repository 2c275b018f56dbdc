/*
 * Shows a help image in a panel: ShowHelp stores the image path before showing, since OnShow
 * applies the stored path as the panel's raw image, and clicking btn_help hides it.
 */
using UnityEngine;
using mygui2;

public class ImageHelpPanel : MyPanel2
{
    /// 调用帮助文档
    public static ImageHelpPanel ShowHelp(string image_path)
    {
        ImageHelpPanel ret = new ImageHelpPanel();
        ret.SetHelpPic(image_path);
        ret.Show();

        return ret;
    }

    public void SetHelpPic(string image_path)
    {
        _image_path = image_path;
    }

    protected override void OnShow()
    {
        gameObject.SetRawImage(_image_path);
    }

    protected override void OnClick ( string id )
    {
        // Clicks with any other id are ignored.
        bool is_help = ("btn_help"==id);
        if( !is_help )
            return;

        Hide();
    }

    private string _image_path;
}
