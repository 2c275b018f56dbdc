using System;

namespace mygui2
{
    /// <summary>
    /// 要加载的资源: 资源包名, 包里的节点名, 资源类型
    /// </summary>
    public class AssetInfo
    {
        public string pkg_name;
        public string asset_name;
        public Type asset_type;

        public AssetInfo(string pkg_name, string asset_name, Type asset_type)
        {
            this.pkg_name = pkg_name;
            this.asset_name = asset_name;
            this.asset_type = asset_type;
        }
    }
}
