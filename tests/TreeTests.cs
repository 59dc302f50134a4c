/*
 * Drives a real FormCBD without showing it: the constructor selects the first module, then each
 * test clicks nodes found by their text and checks the children, images and colours that result. A
 * click calls TreeView's protected OnNodeMouseClick through reflection, which raises
 * NodeMouseClick as a mouse click would. A message box that a click opens is answered by a Windows
 * Forms timer, whose ticks arrive while the box runs its modal loop.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DemoTree.Tests
{
    public class TreeTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets a fresh form, which Dispose
        /// releases.
        /// </summary>
        private readonly FormCBD form = new FormCBD();
        private readonly TreeView tree;

        /// <summary>
        /// Chooses "Module 1" in the drop-down, which builds its tree in the lower panel.
        /// </summary>
        public TreeTests()
        {
            ((ComboBox)form.Controls.Find("ddlModule", true)[0]).SelectedIndex = 0;
            // Takes the form's first control as a SplitContainer and the first control of its
            // lower panel as the tree; a change to that layout breaks every test.
            tree = (TreeView)((SplitContainer)form.Controls[0]).Panel2.Controls[0];
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private TreeNode Find(string text)
        {
            return Flatten(tree.Nodes).First(n => n.Text == text);
        }

        private static TreeNode[] Flatten(TreeNodeCollection nodes)
        {
            // Lists each node before its children, depth first, so Find returns the first node
            // with that text in display order and throws if no node has it.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes))).ToArray();
        }

        private void Click(string text, MouseButtons button = MouseButtons.Left)
        {
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(Find(text), button, 1, 0, 0) });
        }

        private bool ClickAnswering(string text, DialogResult answer, MouseButtons button = MouseButtons.Left)
        {
            return Answering(() => Click(text, button), answer);
        }

        /// <summary>
        /// Runs the action with a timer that answers the message box it opens; true if one opened.
        /// </summary>
        private static bool Answering(Action action, DialogResult answer)
        {
            bool answered = false;
            // A Windows Forms timer ticks on this thread, and the box's modal loop dispatches the
            // ticks, so the box can be answered while action() is still blocked in it.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The first modal form that is open is taken as the box; setting DialogResult on
                // it closes it with that answer.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box != null)
                {
                    answered = true;
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            action();
            // Disposing stops the timer, so it cannot answer a box that opens later.
            timer.Dispose();
            return answered;
        }

        private static string[] Texts(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void ChoosingAModule_BuildsRootModuleAndQuestionsWithTheirAnswers()
        {
            TreeNode root = tree.Nodes.Cast<TreeNode>().Single();

            Assert.Equal("เริ่มต้นคำถาม CBD", root.Text);
            Assert.Equal(new[] { "ปวดศีรษะ", "มีไข้ร่วมด้วยหรือไม่", "ปวดมานานเท่าใด" }, Texts(root));
            Assert.Equal(new[] { "มีไข้สูง", "มีไข้ต่ำ", "ไม่มีไข้" }, Texts(root.Nodes[1]));
            Assert.Equal(new[] { "น้อยกว่า 1 วัน", "มากกว่า 1 วัน", "จำไม่ได้" }, Texts(root.Nodes[2]));
            Assert.All(root.Nodes[1].Nodes.Cast<TreeNode>(), n => Assert.Equal(2, n.ImageIndex));
        }

        [Fact]
        public void SingleChoice_RemovesSiblingsMarksTheAnswerAndLoadsItsFollowUp()
        {
            Click("มีไข้สูง");

            TreeNode answer = Find("มีไข้สูง");
            Assert.Equal(new[] { "มีไข้สูง" }, Texts(answer.Parent));
            Assert.Equal(0, answer.ImageIndex);
            Assert.Equal(new[] { "CBD-R01" }, Texts(answer));
        }

        [Theory]
        [InlineData(1, "CBD-Y01")]
        [InlineData(0, "CBD-G01")]
        public void MultiChoice_TicksKeepSiblingsAndNoEntryFollowsTheMetCondition(int ticks, string followUp)
        {
            Click("มีไข้ต่ำ");
            TreeNode question = Find("มีอาการใดต่อไปนี้บ้าง");
            Assert.Equal(new[] { "คลื่นไส้อาเจียน", "ตาพร่ามัว", "ไม่มีอาการเหล่านี้" }, Texts(question));

            // One tick is expected to mark that answer with image 6 and keep its siblings. The
            // follow-up of the last answer then depends on the ticks: CBD-Y01 after one, CBD-G01
            // after none.
            if (ticks == 1)
            {
                Click("คลื่นไส้อาเจียน");
                Assert.Equal(6, Find("คลื่นไส้อาเจียน").ImageIndex);
                Assert.Equal(3, question.Nodes.Count);
            }
            Click("ไม่มีอาการเหล่านี้");

            Assert.Equal(new[] { followUp }, Texts(Find("ไม่มีอาการเหล่านี้")));
        }

        [Fact]
        public void DeadEnd_HighlightsTheNextQuestion()
        {
            Click("ไม่มีไข้");

            // Here the dead end is expected to mark the next question with a WhiteSmoke
            // background.
            Assert.Equal(System.Drawing.Color.WhiteSmoke, Find("ปวดมานานเท่าใด").BackColor);
        }

        /// <summary>
        /// The follow-up is loaded by a click, or by the pre-load that a click runs on each new child.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DeadEndUnderTheLastQuestion_PutsNoShownFollowUpBackAgain(bool byClick)
        {
            // Either way, the answer holds one follow-up question before the dead end under the
            // last question is clicked, and that click must not add the follow-up again.
            if (byClick)
            {
                Click("มีไข้ต่ำ");
            }
            else
            {
                ((TreeDesign)tree).GenNextNoAnswer(Find("มีไข้ต่ำ"));
            }
            TreeNode answer = Find("มีไข้ต่ำ");

            Click("จำไม่ได้");
            Assert.Equal(new[] { "มีอาการใดต่อไปนี้บ้าง" }, Texts(answer));
        }

        [Fact]
        public void DeadEndUnderTheLastQuestion_PutsAStoredHourglassQuestionBackOnce()
        {
            TreeNode answer = Find("มีไข้ต่ำ");
            new StackHourGlassManager().push(answer, new NodeTag("ถามภายหลัง", "urn:mindjet:Hourglass", "999", "113", 0));
            // Global is shared by all tests, so the flag is set here; the second click checks that
            // the stored question comes back only once.
            Global.B_FirstTime = true;

            Click("จำไม่ได้");
            Click("จำไม่ได้");

            Assert.Equal(new[] { "ถามภายหลัง" }, Texts(answer));
            Assert.Equal(System.Drawing.Color.WhiteSmoke, answer.Nodes[0].BackColor);
        }

        [Fact]
        public void SelectingANodeTwice_AddsItsCopyAndFollowUpOnce()
        {
            TreeNode answer = Find("มีไข้ต่ำ");

            for (int i = 0; i < 2; i++)
            {
                // Each call is expected to open a box, answered OK, yet only the first call may
                // add the copy and its follow-up.
                Assert.True(Answering(() => form.treeView_AfterSelect(tree, new TreeViewEventArgs(answer)), DialogResult.OK));
            }

            Assert.Equal(new[] { "มีไข้ต่ำ" }, Texts(answer));
            Assert.Equal(new[] { "มีอาการใดต่อไปนี้บ้าง" }, Texts(answer.Nodes[0]));
        }

        [Fact]
        public void FlagAnswer_EndsInTheScreeningCode()
        {
            // Global.S_Result is shared, so it is cleared first; otherwise a result left by an
            // earlier test could pass the check.
            Global.S_Result = "";
            Click("มีไข้สูง");

            Assert.True(ClickAnswering("CBD-R01", DialogResult.OK));
            Assert.Equal("CBD-R01", Global.S_Result);
        }

        [Fact]
        public void RightClickAnsweredYes_ClearsAndReloadsTheAnswers()
        {
            Click("มีไข้สูง");

            // Answering Yes is expected to restore all three answers of the question, each with
            // image 2 again.
            Assert.True(ClickAnswering("มีไข้ร่วมด้วยหรือไม่", DialogResult.Yes, MouseButtons.Right));

            TreeNode question = Find("มีไข้ร่วมด้วยหรือไม่");
            Assert.Equal(new[] { "มีไข้สูง", "มีไข้ต่ำ", "ไม่มีไข้" }, Texts(question));
            Assert.All(question.Nodes.Cast<TreeNode>(), n => Assert.Equal(2, n.ImageIndex));
        }
    }
}
