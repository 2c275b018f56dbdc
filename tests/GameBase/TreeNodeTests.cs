using System.Collections.Generic;
using Xunit;

namespace Tests.GameBase
{
    // the game has its own global Assert class
    using Assert = Xunit.Assert;

    public class TreeNodeTests
    {
        class Owner : ITreeNodeOwner
        {
            public readonly string name;
            public readonly List<string> log;
            public Owner(string name, List<string> log) { this.name = name; this.log = log; TreeNode = new TreeNode(this); }
            public TreeNode TreeNode { get; private set; }
            public void OnBeAdded() { log.Add(name + ":added"); }
            public void OnBeRemoved() { log.Add(name + ":removed"); }
            public void OnAddedChild(ITreeNodeOwner child) { log.Add(name + ":child+" + ((Owner)child).name); }
            public void OnRemovedChild(ITreeNodeOwner child) { log.Add(name + ":child-" + ((Owner)child).name); }
            public System.Action on_show;
            public void OnShow() { log.Add(name + ":show"); if (on_show != null) on_show(); }
            public void OnHide() { log.Add(name + ":hide"); }
        }

        // A node is visible when its parent (or, at the root, its default) is visible and it is locally visible;
        // a change runs down the tree, and removing a child hides it.
        [Fact]
        public void VisibilityFollowsParentAndLocalFlag()
        {
            var log = new List<string>();
            var root = new Owner("root", log);
            var child = new Owner("child", log);
            child.TreeNode.LocalVisible = true;
            root.TreeNode.AddChild(child);
            Assert.False(child.TreeNode.Visible);

            root.TreeNode.LocalVisible = true;
            root.TreeNode.DefaultVisible = true;
            Assert.True(child.TreeNode.Visible);
            Assert.Same(root, child.TreeNode.RootOwner);

            root.TreeNode.RemoveChild(child);
            Assert.False(child.TreeNode.Visible);
            Assert.True(child.TreeNode.IsAlone);
            Assert.Equal(new[] { "child:added", "root:child+child", "root:show", "child:show", "child:removed", "root:child-child", "child:hide" }, log);
        }

        // A show callback may remove a node while the change runs down the tree.
        [Fact]
        public void ShowCallbackMayRemoveASibling()
        {
            var log = new List<string>();
            var root = new Owner("root", log);
            var a = new Owner("a", log);
            var b = new Owner("b", log);
            a.TreeNode.LocalVisible = true;
            b.TreeNode.LocalVisible = true;
            root.TreeNode.AddChild(a);
            root.TreeNode.AddChild(b);
            a.on_show = () => root.TreeNode.RemoveChild(b);

            root.TreeNode.LocalVisible = true;
            root.TreeNode.DefaultVisible = true;
            Assert.True(a.TreeNode.Visible);
            Assert.False(b.TreeNode.Visible);
            Assert.Null(b.TreeNode.Parent);
        }
    }
}
