/*
 * When loading completes, registers single items under atlas/ with the UI resource pool as atlases
 * and items under icons/ as textures. Other items and all bundles are left alone.
 */
using resource;

namespace mygui2
{
    public class UIResPack : ResPack
    {
        public UIResPack(bool is_fastest) : base(is_fastest) { }

        protected override void OnLoaded()
        {
            foreach(DownloadItem item in _items)
            {
                string pathname = item.RelPathname;
                if(pathname.StartsWith("atlas/"))
                {
                    UIResPool.AddAtlas(item);
                }
                else if(pathname.StartsWith("icons/"))
                {
                    UIResPool.AddTexture(item);
                }
            }
        }
    }
}
