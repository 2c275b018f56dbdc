// 特效资源 id 的常量表 (同 SoundDefs): DumpUsedRes 以反射列出其 Music* 静态字段;
// 树中没有任何常量的名字或值, 故为空表
public static class EffectDefs
{
}
