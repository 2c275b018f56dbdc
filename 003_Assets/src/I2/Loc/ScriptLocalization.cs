namespace I2.Loc
{
    /// <summary>
    /// I2 Localization 为脚本生成的词条类: 每个词条返回其译文. 树里没有词表, 故返回词条名本身.
    /// </summary>
    public static class ScriptLocalization
    {
        public static string Slave_Hits { get { return "Slave_Hits"; } }   // SlaveControl 进入场景的 VFWatcher 统计位置
    }
}
