/*
 * Tests the rule methods. ConditionManager picks a result code from condition strings for a
 * number, EventManager sorts icon urns into kinds, and TreeDesignManager chooses a child's image
 * and prunes sibling answers. Tags and conditions are built from fixed strings, so no module tree
 * is loaded. The assembly attribute turns off parallel runs for every test class, not only this
 * one.
 */
using System.Collections;
using System.Windows.Forms;
using Xunit;

// Windows Forms under Mono wants one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DemoTree.Tests
{
    public class RulesTests
    {
        [Theory]
        [InlineData(">= 3", 3, 2)]
        [InlineData(">= 10", 10, 9)]
        [InlineData(">3", 4, 3)]
        [InlineData("<= 2", 2, 3)]
        [InlineData("<2", 1, 2)]
        [InlineData("= 0", 0, 1)]
        public void DevideCondition_ReadsEachSymbolWithOrWithoutTheSpace(string condition, int meets, int fails)
        {
            // Each row gives the boundary value that meets the condition and the nearest one that
            // fails; for '>3', 4 gives L, and 3 gives an empty string, not null.
            ArrayList conditions = new ArrayList { new Condition("120", condition, "L") };
            ConditionManager cm = new ConditionManager();

            Assert.Equal("L", cm.S_DevideCondition(conditions, meets));
            Assert.Equal("", cm.S_DevideCondition(conditions, fails));
        }

        [Fact]
        public void DevideCondition_TheLastMatchWins()
        {
            // 4 meets both conditions and the later one, B, wins; 1 meets only '< 5', so the
            // result is A.
            ArrayList conditions = new ArrayList { new Condition("120", "< 5", "A"), new Condition("120", ">= 3", "B") };
            ConditionManager cm = new ConditionManager();

            Assert.Equal("B", cm.S_DevideCondition(conditions, 4));
            Assert.Equal("A", cm.S_DevideCondition(conditions, 1));
        }

        [Fact]
        public void EventManager_TellsKnownUnknownAndEmptyIcons()
        {
            EventManager em = new EventManager();

            Assert.False(em.B_CheckOtherCase("urn:mindjet:JudgeHammer"));
            Assert.True(em.B_CheckOtherCase("urn:mindjet:Unknown"));
            Assert.False(em.B_CheckOtherCase(""));

            Assert.True(em.B_CheckQuestion("urn:mindjet:Hourglass"));
            Assert.False(em.B_CheckQuestion("urn:mindjet:FlagRed"));
            Assert.False(em.B_CheckQuestion(""));

            Assert.True(em.B_CheckFlag("urn:mindjet:FlagPurple"));
            Assert.False(em.B_CheckFlag("urn:mindjet:QuestionMark"));
            Assert.False(em.B_CheckFlag(""));
        }

        private static TreeNode Node(string icon, string id = "1")
        {
            // The icon and id go in the second and third places of NodeTag; the deleteNoneSelected
            // test reads the id back through getS_Answer_Id_Real.
            return new TreeNode { Tag = new NodeTag("", icon, id, "0", 0) };
        }

        [Theory]
        [InlineData("urn:mindjet:QuestionMark", "urn:mindjet:FlagRed", 2)]
        [InlineData("urn:mindjet:Check", "urn:mindjet:NoEntry", 1)]
        [InlineData("urn:mindjet:Check", "", 5)]
        [InlineData("", "urn:mindjet:FlagRed", 9)]
        [InlineData("", "urn:mindjet:FlagGreen", 7)]
        [InlineData("", "urn:mindjet:FlagYellow", 10)]
        [InlineData("", "urn:mindjet:FlagPurple", 8)]
        [InlineData("", "urn:mindjet:Check", 4)]
        [InlineData(null, "urn:mindjet:FlagRed", 4)]
        public void CreateChildNode_TakesItsImageFromTheParentThenItsFlag(string parentIcon, string icon, int image)
        {
            TreeDesignManager tdm = new TreeDesignManager();
            // A null icon builds a parent with no Tag at all, which is expected to differ from an
            // empty icon: FlagRed then gives image 4, where under an empty icon it gives 9.
            TreeNode parent = parentIcon == null ? new TreeNode() : Node(parentIcon);

            TreeNode child = tdm.createChildNode(new NodeTag("x", icon, "2", "1", 0), parent);

            // Creating a child is expected to leave 11 images in the list, so indexes 0 to 10 are
            // all valid.
            Assert.Equal(11, tdm.TD_BaseTree.ImageList.Images.Count);
            Assert.Equal(image, child.ImageIndex);
            Assert.Same(parent, child.Parent);
        }

        [Theory]
        [InlineData("urn:mindjet:QuestionMark", 1)]
        [InlineData("urn:mindjet:Check", 3)]
        public void DeleteNoneSelected_PrunesSiblingsOnlyUnderASingleChoiceParent(string parentIcon, int left)
        {
            TreeNode parent = Node(parentIcon);
            parent.Nodes.AddRange(new[] { Node("", "a"), Node("", "b"), Node("", "c") });

            // The middle child b is passed. Under a QuestionMark parent only b should stay, now at
            // index 0; under a Check parent all three stay and b keeps index 1.
            new TreeDesignManager().deleteNoneSelected(parent.Nodes[1]);

            Assert.Equal(left, parent.Nodes.Count);
            Assert.Equal("b", ((NodeTag)parent.Nodes[left == 1 ? 0 : 1].Tag).getS_Answer_Id_Real);
        }
    }
}
