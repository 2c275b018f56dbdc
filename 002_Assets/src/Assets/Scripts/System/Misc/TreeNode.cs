/*
 * Links owner objects into a parent/child tree and derives each node's effective visibility from
 * its parent, or from its own default when it has no parent, combined with its local flag.
 * AddChild first detaches the node from any previous parent, then links it, notifies both owners
 * and recomputes visibility. RemoveChild undoes this in the same order. A visibility change
 * cascades down the subtree, with OnShow firing on a parent before its children and OnHide firing
 * after them. ForeachOwner visits a subtree breadth-first.
 */
using System;
using System.Collections.Generic;

public class TreeNode
{
    /// <summary>
    /// The owner receives every tree and visibility callback and supplies this node to the
    /// owner-based overloads.
    /// </summary>
    private ITreeNodeOwner _owner;
    private TreeNode _parent;
    private List<TreeNode> _children;

    /// <summary>
    /// All three flags start false, so a new node is hidden until its local flag and its default or
    /// parent visibility are both true.
    /// </summary>
    private bool _default_visible;
    private bool _local_visible;
    private bool _visible;

    public TreeNode(ITreeNodeOwner owner)
    {
        _owner = owner;
    }

    public void AddChild(ITreeNodeOwner owner)
    {
        AddChild(owner.TreeNode);
    }
    
    public void AddChild(TreeNode node)
    {
        // Only the node itself is rejected here.
        if (node == this) throw new Exception("node == this");

        if (_children == null) _children = new List<TreeNode>();

        // Detaching first means the old parent's removal callbacks and visibility update fire
        // before the add callbacks.
        node.RemoveParent();

        node._parent = this;
        _children.Add(node);

        node._owner.OnBeAdded();       // 通知 node._owner -- 被加入
        _owner.OnAddedChild(node._owner);  // 通知 this._owner -- 加入了孩子结点

        node.UpdateVisible();
    }

    public void RemoveChild(ITreeNodeOwner owner)
    {
        RemoveChild(owner.TreeNode);
    }

    public void RemoveChild(TreeNode node)
    {
        // A node that is not a direct child of this one is ignored.
        if (node._parent == this)
        {
            node._parent = null;
            _children.Remove(node);

            node._owner.OnBeRemoved();       // 通知 node._owner -- 被删除
            _owner.OnRemovedChild(node._owner);  // 通知 this._owner -- 删除了孩子结点

            // Once detached, the node's visibility falls back to its default flag combined with
            // its local flag.
            node.UpdateVisible();
        }
    }

    public void RemoveParent()
    {
        if (_parent != null)
        {
            _parent.RemoveChild(this);
        }
    }


    public bool LocalVisible
    {
        get
        {
            return _local_visible;
        }
        set
        {
            // Assigning the current value does nothing, so no callbacks fire.
            if (_local_visible != value)
            {
                _local_visible = value;
                UpdateVisible();
            }
        }
    }

    public bool DefaultVisible
    {
        get
        {
            return _default_visible;
        }
        set
        {
            if (_default_visible != value)
            {
                _default_visible = value;
                UpdateVisible();
            }
        }
    }

    public bool Visible
    {
        get
        {
            return _visible;
        }
    }

    // 1.visibility = (parent or default) and local    2.visibility changed: _owner.OnShow() or OnHide()   3.循环过程中可能会销毁掉结点
    private void UpdateVisible()
    {
        // A visible parent with a local flag of true gives visible. A parent-less node with a
        // default of true and a local flag of false stays hidden.
        bool visibility = (_parent != null ? _parent._visible : _default_visible) && _local_visible;

        if (visibility != _visible)
        {
            _visible = visibility;

            if (_visible)
            {
                _owner.OnShow(); // 调用 this._owner 状态改变回调函数
            }
            if (_children != null)
            {
                // Children are walked over a copy of the list, so callbacks that add or remove
                // nodes don't break the loop.
                foreach (TreeNode node in _children.ToArray())
                {
                    node.UpdateVisible();
                }
            }
            if (!_visible)
            {
                _owner.OnHide(); // 调用 this._owner 状态改变回调函数
            }
        }
    }


    /// <summary>
    /// Null until the first child is added.
    /// </summary>
    public List<TreeNode> Children
    {
        get
        {
            return _children;
        }
    }

    public TreeNode Parent
    {
        get
        {
            return _parent;
        }
    }

    public ITreeNodeOwner ParentOwner
    {
        get
        {
            return _parent != null ? _parent._owner : null;
        }
    }

    public TreeNode Root
    {
        get
        {
            TreeNode node = this;
            while (node._parent != null)
            {
                node = node._parent;
            }
            return node;
        }
    }

    public ITreeNodeOwner RootOwner
    {
        get
        {
            return this.Root._owner;
        }
    }

    public ITreeNodeOwner Owner
    {
        get
        {
            return _owner;
        }
    }

    public bool IsAlone
    {
        get
        {
            // True for a node with no parent and no children.
            return (_parent == null && (_children == null || _children.Count == 0));
        }
    }

    public List<ITreeNodeOwner> GetAllOwner()
    {
        List<ITreeNodeOwner> list = new List<ITreeNodeOwner>();

        ForeachOwner(this, x => list.Add(x));

        return list;
    }

    /// <summary>
    /// Breadth-first visit that includes the start node. For root A with children B and C, where B
    /// has child D, the order is A, B, C, D. It walks the live child lists, not copies.
    /// </summary>
    public static void ForeachOwner(TreeNode node, Action<ITreeNodeOwner> callback)
    {
        Queue<TreeNode> queue = new Queue<TreeNode>();
        queue.Enqueue(node);

        while (queue.Count > 0)
        {
            node = queue.Dequeue();

            callback(node._owner);

            if (node._children != null)
            {
                foreach (TreeNode child in node._children)
                {
                    queue.Enqueue(child);
                }
            }
        }
    }
}
