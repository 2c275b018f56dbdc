// Stand-in for the Unity engine (UI): this game's interface of components that show a text (Text, ArtText ...).
namespace UnityEngine
{
    public interface ITextOwner
    {
        string text { get; set; }
    }
}
