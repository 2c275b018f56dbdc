// 拥有 TreeNode 的对象: 结点的加入/删除/显示/隐藏会通知它
public interface ITreeNodeOwner
{
    TreeNode TreeNode { get; }
    void OnBeAdded();
    void OnBeRemoved();
    void OnAddedChild(ITreeNodeOwner child);
    void OnRemovedChild(ITreeNodeOwner child);
    void OnShow();
    void OnHide();
}
