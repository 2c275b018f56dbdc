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
            public void OnShow() { log.Add(name + ":show"); }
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
    }
}
