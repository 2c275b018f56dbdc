using UnityEngine;

namespace resource
{
    /// <summary>
    /// 角色模型的资源集合: 资源名为 "骨骼名/模型名", 骨骼 (动画) 与模型分开下载
    /// </summary>
    public class AnimatBundle : BaseBundle
    {
        DownloadItem _skeleton;
        DownloadItem _mesh;

        // 每个使用者一份模型 (OnBuild 复制骨骼模板), 同 UIBundle2
        public AnimatBundle(string config, bool is_fastest) : base(config, is_fastest, false)
        {
            _always_build = true;
        }

        // 把模型的材质换成半透明 shader (渐隐用); 有材质被换时返回 true
        public static bool ChangeToAlpha(Renderer renderer)
        {
            Shader alpha = ShaderManager.Find("Transparent/Diffuse");
            if (alpha == null)
                return false;

            bool changed = false;
            foreach (Material mtl in renderer.materials)
            {
                if (mtl != null && mtl.shader != alpha)
                {
                    mtl.shader = alpha;
                    changed = true;
                }
            }
            return changed;
        }

        public static string GetSkeletonName(string res_name)
        {
            if (res_name == null) return null;
            int slash = res_name.IndexOf('/');
            return slash >= 0 ? res_name.Substring(0, slash) : res_name;
        }

        public static string GetMeshName(string res_name)
        {
            if (res_name == null) return null;
            int slash = res_name.IndexOf('/');
            return slash >= 0 ? res_name.Substring(slash + 1) : res_name;
        }

        public static bool IsMeshNameExist(string res_name)
        {
            return FileManager.HasFileInfo(GetMeshName(res_name) + ".mesh");
        }

        protected override bool CollectAllItems()
        {
            _skeleton = AddDownload(GetSkeletonName(_config) + ".ani");
            _mesh = AddDownload(GetMeshName(_config) + ".mesh");
            return true;
        }

        protected override Object OnBuild()
        {
            var tpl = _skeleton.MainObj as GameObject;
            if (tpl == null) return null;
            var go = Object.Instantiate(tpl) as GameObject;
            go.name = _config;
            // 下载的模型放入复制出的蒙皮; 没有模型 (空的 .mesh) 时保持骨骼模板自带的
            var mesh = _mesh.MainObj as Mesh;
            var smr = go.GetComponentInChildren<SkinnedMeshRenderer>();
            if (mesh != null && smr != null)
                smr.sharedMesh = mesh;
            return go;
        }
    }
}
