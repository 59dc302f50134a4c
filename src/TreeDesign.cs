/*
 * Turns a WinForms TreeView into a question tree whose nodes carry NodeTag objects and are filled
 * from query results. Any non-right click on a childless node asks AnswerManager for rows keyed by
 * the node's answer id or icon text. It adds those rows as children through TreeDesignManager,
 * fills one level under each, and passes each new child to GenNextNoAnswer. NoEntry nodes instead
 * take their next question from ConditionManager, using a count of checked siblings. A branch with
 * no rows highlights the parent's next sibling, ends on a flag result, or pops a saved Hourglass
 * entry and resumes there through GenerateNode. A confirmed right click on a Quest-image node
 * clears its children and reloads one level; all these paths rely on image indexes matching the
 * key order set in initialTreeView.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.ComponentModel;

namespace DemoTree
{
    /// <summary>
    /// All behaviour hangs off NodeMouseClick. Every node's Tag is cast to NodeTag, so each node
    /// added to this tree must carry one, or the cast or the member access after it throws and the
    /// surrounding catch ends the operation.
    /// </summary>
    class TreeDesign : TreeView
    {
        /// <summary>
        /// Holds the eleven node images. The handlers compare ImageIndex against fixed positions in
        /// this list (0, 2, 4 and 6), so its order is part of the logic.
        /// </summary>
        private ImageList imageList2;
        public ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        /// <summary>
        /// Owns imageList2 and is created anew on each initialTreeView call.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Used only to write the final result to the log when a click reaches a flag leaf.
        /// </summary>
        private GlobalAccess _gAccess = new GlobalAccess();

        /// <summary>
        /// Sets up the images, look and click handler through initialTreeView.
        /// </summary>
        public TreeDesign()
        {
            initialTreeView(null);
        }

        public TreeDesign(ImageList IL_Image)
        {
            initialTreeView(IL_Image);
        }

        /// <summary>
        /// Loads the image list from resources, applies a fixed font, border and fill docking, and
        /// subscribes the click handler. Because it subscribes NodeMouseClick, calling it a second
        /// time on the same instance would run the handler twice per click.
        /// </summary>
        public void initialTreeView(ImageList IL_Image)
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeDesign));
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            // Layout is suspended while the properties change and resumed at the end without
            // forcing a layout pass.
            this.SuspendLayout();
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // Key order matters: index 0 is R_Check, 2 is R_UCheck, 4 is Quest and 6 is C_Check.
            // The click code tests those numbers directly, so inserting or reordering images
            // shifts the meaning of every check.
            this.imageList2.Images.SetKeyName(0, "R_Check");
            this.imageList2.Images.SetKeyName(1, "Button");
            this.imageList2.Images.SetKeyName(2, "R_UCheck");
            this.imageList2.Images.SetKeyName(3, "R_UCheck2");
            this.imageList2.Images.SetKeyName(4, "Quest");
            this.imageList2.Images.SetKeyName(5, "C_UCheck");
            this.imageList2.Images.SetKeyName(6, "C_Check");
            this.imageList2.Images.SetKeyName(7, "FlagsGreen");
            this.imageList2.Images.SetKeyName(8, "FlagsPurple");
            this.imageList2.Images.SetKeyName(9, "FlagsRed");
            this.imageList2.Images.SetKeyName(10, "FlagsYellow");
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            // Once this list is assigned, each node's ImageIndex selects one of the keys above.
            this.ImageList = imageList2;
            // This handler is the only place where user input enters the tree.
            this.NodeMouseClick += new TreeNodeMouseClickEventHandler(TreeDesign_NodeMouseClick);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A right click reloads a question node after a yes/no prompt. Any other button loads the
        /// clicked node if it has no children yet. The second branch sits in a try with an empty
        /// catch, so a failure there ends the click silently, and changes made before the failure
        /// stay in the tree.
        /// </summary>
        private void TreeDesign_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            
            // Only the right button takes the reload path. Left and middle clicks fall through to
            // the else branch.
            if (e.Button == MouseButtons.Right)
            {

                // Answering No ends the handler with no change.
                if (MessageBox.Show("คุณต้องการที่จะย้อนกลับหรือไม่?", "ยอมรับการย้อนกลับ", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {

                    // This branch has no try, so an exception from the managers or from the tag
                    // cast leaves the handler instead of being caught.
                    TreeNode TN_temp = e.Node;

                    NodeTag NT_Tag = (NodeTag)TN_temp.Tag;
                    EventManager em = new EventManager();
                    // A reload happens only when EventManager accepts the node's icon text and the
                    // node shows the Quest image (index 4). In any other case the node is left
                    // untouched.
                    if (em.B_CheckQuestion(NT_Tag.getS_Icon_Text) == true)
                    {
                        if (TN_temp.ImageIndex == 4)
                        {
                            TreeNode TN_child = null;
                            TreeDesignManager tdm = new TreeDesignManager();
                            AnswerManager am = new AnswerManager();

                            // All existing children are removed first, so the reload does not
                            // duplicate rows.
                            if (TN_temp.Nodes.Count != 0)
                            {
                                TN_child = TN_temp.Nodes[0];
                                while (TN_child != null)
                                {
                                    // NextNode is read before Remove because a removed node no
                                    // longer has siblings. Reading it afterwards would end the
                                    // walk after the first child.
                                    TreeNode temp = TN_child.NextNode;
                                    TN_child.Remove();
                                    TN_child = temp;
                                }
                            }

                            DataTable DT_gAns = null;


                            // B_CheckOtherCase picks the lookup key: the icon text itself when it
                            // returns true, otherwise the real answer id. Every row fetch in this
                            // class that is not under a Check parent makes the same choice.
                            if (em.B_CheckOtherCase(NT_Tag.getS_Icon_Text) == true)
                            {
                                DT_gAns = am.ZNT_getQuestion(NT_Tag.getS_Icon_Text);
                            }
                            else
                            {
                                DT_gAns = am.ZNT_getQuestion(NT_Tag.getS_Answer_Id_Real);
                            }

                            // Only one level is rebuilt. Under a Check node every row except
                            // JudgeHammer becomes a child, and under a QuestionMark node every row
                            // does. For any other icon the loop adds nothing and the node stays
                            // empty.
                            for (int i = 0; i < DT_gAns.Rows.Count; i++)
                            {
                                // Each row becomes a tag through NT_GenNode. The third argument is
                                // 0 at every call in this class.
                                NodeTag _NT_eNode = am.NT_GenNode(DT_gAns, i, 0);

                                if (NT_Tag.getS_Icon_Text == "urn:mindjet:Check")
                                {
                                    if (_NT_eNode.getS_Icon_Text != "urn:mindjet:JudgeHammer")
                                    {
                                        tdm.createChildNode(_NT_eNode, TN_temp);
                                    }
                                }
                                else if (NT_Tag.getS_Icon_Text == "urn:mindjet:QuestionMark")
                                {
                                    tdm.createChildNode(_NT_eNode, TN_temp);
                                }
                            }

                        }
                        
                    }

                }
                
            }
            else
            {
                // Everything in this branch runs inside a try whose catch does nothing.
                try
                {
                    // Clears the parent's highlight before any work starts. On a root node Parent
                    // is null, so this line throws and the empty catch makes the click do nothing.
                    e.Node.Parent.BackColor = Color.White;

                    TreeNode cTN_eNode = e.Node;
                    NodeTag NT_Tag = (NodeTag)cTN_eNode.Tag;

                    // Only a node with no children is loaded. Clicking an already loaded node
                    // again does nothing, which keeps its rows from being added twice.
                    if (checkNodeInside(cTN_eNode) == 0)
                    {


                        // Check nodes take the simpler path in the final else, which adds rows
                        // directly with no grandchildren and no stack handling.
                        if (NT_Tag.getS_Icon_Text != "urn:mindjet:Check")
                        {
                            // Resets the clicked node's status before loading. The NoEntry case
                            // below may later write 1.
                            NT_Tag.getI_Status_Answer = 0;

                            TreeDesignManager tdm = new TreeDesignManager();
                            AnswerManager am = new AnswerManager();
                            System.Data.DataTable DT_iAns = null;

                            // The parent's tag decides the mode. Under a Check parent the node
                            // gets the C_Check image, unless it is NoEntry, and rows are keyed by
                            // its answer id. Under any other parent the node first goes through
                            // deleteNoneSelected, unless it is Hourglass, and rows are keyed by
                            // icon text or answer id.
                            NodeTag _NT_Tag = (NodeTag)cTN_eNode.Parent.Tag;


                            if (_NT_Tag.getS_Icon_Text == "urn:mindjet:Check")
                            {
                                // NoEntry nodes keep their image, so they are never counted as
                                // checked in the sibling count further down.
                                if (NT_Tag.getS_Icon_Text != "urn:mindjet:NoEntry")
                                {
                                    cTN_eNode.ImageIndex = 6;
                                    cTN_eNode.SelectedImageIndex = 6;
                                }

                                // Under a Check parent the key is always the answer id, never the
                                // icon text.
                                DT_iAns = am.ZNT_getQuestion(NT_Tag.getS_Answer_Id_Real);

                            }
                            else
                            {

                                if (NT_Tag.getS_Icon_Text != "urn:mindjet:Hourglass")
                                {
                                    tdm.deleteNoneSelected(cTN_eNode);
                                }

                                // Switches the R_UCheck image (index 2) to R_Check (index 0).
                                // Other images are left as they are.
                                if (cTN_eNode.ImageIndex == 2)
                                {
                                    cTN_eNode.ImageIndex = 0;
                                    cTN_eNode.SelectedImageIndex = 0;
                                }

                                EventManager em = new EventManager();

                                if (em.B_CheckOtherCase(NT_Tag.getS_Icon_Text) == true)
                                {
                                    DT_iAns = am.ZNT_getQuestion(NT_Tag.getS_Icon_Text);
                                }
                                else
                                {
                                    DT_iAns = am.ZNT_getQuestion(NT_Tag.getS_Answer_Id_Real);
                                }


                            }

                            // Stays false only when the query returns no rows; the end-of-branch
                            // handling below depends on that.
                            bool B_MoreThanZero = false;

                            for (int i = 0; i < DT_iAns.Rows.Count; i++)
                            {
                                B_MoreThanZero = true;
                                // NT_Tag is reused for each row. After the loop it holds the last
                                // row's tag when rows exist, and the clicked node's tag when none
                                // do. The NoEntry check, the status write and the stack push all
                                // read whichever tag it holds at that moment.
                                NT_Tag = am.NT_GenNode(DT_iAns, i, 0);

                                // Each row becomes a child, and one level under that child is then
                                // filled using the same Check/QuestionMark rule as the reload
                                // path.
                                TreeNode TN_NodeChild = tdm.createChildNode(NT_Tag, cTN_eNode);

                                NodeTag _NT_Tag_Child = (NodeTag)TN_NodeChild.Tag;

                                DataTable DT_gAns = null;

                                EventManager em = new EventManager();

                                // The grandchild lookup uses the new child's own icon text or
                                // answer id, chosen the same way as for the clicked node.
                                if (em.B_CheckOtherCase(_NT_Tag_Child.getS_Icon_Text) == true)
                                {
                                    DT_gAns = am.ZNT_getQuestion(_NT_Tag_Child.getS_Icon_Text);
                                }
                                else
                                {
                                    DT_gAns = am.ZNT_getQuestion(_NT_Tag_Child.getS_Answer_Id_Real);
                                }

                                for (int j = 0; j < DT_gAns.Rows.Count; j++)
                                {
                                    NodeTag _NT_gNode = am.NT_GenNode(DT_gAns, j, 0);

                                    if (_NT_Tag_Child.getS_Icon_Text == "urn:mindjet:Check")
                                    {
                                        if (_NT_gNode.getS_Icon_Text != "urn:mindjet:JudgeHammer")
                                        {
                                            tdm.createChildNode(_NT_gNode, TN_NodeChild);
                                        }
                                    }
                                    else if (_NT_Tag_Child.getS_Icon_Text == "urn:mindjet:QuestionMark")
                                    {
                                        tdm.createChildNode(_NT_gNode, TN_NodeChild);
                                    }
                                }

                                // The new child is then loaded as if it had been clicked. A child
                                // that already received grandchildren above has a nonzero count,
                                // so GenNextNoAnswer does further work only for children that got
                                // none.
                                GenNextNoAnswer(TN_NodeChild);
                                StackHourGlassManager shgm = new StackHourGlassManager();
                                // Only an Hourglass row is pushed, paired with the clicked node.
                                // The stack is popped later when a branch ends and there is no
                                // next question.
                                if (NT_Tag.getS_Icon_Text == "urn:mindjet:Hourglass")
                                {
                                    shgm.push(cTN_eNode, NT_Tag);
                                }
                            }

                            // Runs when the last fetched row, or the clicked node itself if
                            // nothing was fetched, is NoEntry. The next question then comes from
                            // the condition rows of the parent's answer instead of from the rows
                            // already added.
                            if (NT_Tag.getS_Icon_Text == "urn:mindjet:NoEntry")
                            {

                                int I_Counter = 0;
                                // The sibling count includes the clicked node itself.
                                int I_RN_Neighbour = cTN_eNode.Parent.Nodes.Count;
                                TreeNode rTN_eNode = cTN_eNode.Parent;


                                // Counts C_Check images (index 6) among the parent's children,
                                // leaving out the last child. Example: four children with images
                                // 6, 0, 6, 6 give a count of 2, because the fourth child is not
                                // examined.
                                for (int i = 0; i < I_RN_Neighbour - 1; i++)
                                {
                                    if (rTN_eNode.Nodes[i].ImageIndex == 6)
                                    {
                                        I_Counter++;
                                    }
                                }

                                NodeTag NT_ParentTag = (NodeTag)rTN_eNode.Tag;

                                String S_gParentAnswerId = NT_ParentTag.getS_Answer_Id_Real;
                                String S_gQuestion = "";

                                // The condition rows belong to the parent's answer, not to the
                                // clicked node's answer.
                                DataTable DT_Condition = am.DT_getCondition(S_gParentAnswerId);
                                ConditionManager cm = new ConditionManager();

                                for (int i = 0; i < DT_Condition.Rows.Count; i++)
                                {
                                    String S_gAnswerIdSor = DT_Condition.Rows[i]["answer_id_sor"].ToString();
                                    String S_gAnswerText = DT_Condition.Rows[i]["answer_text"].ToString();
                                    String S_gAnswerRealid = DT_Condition.Rows[i]["answer_id_real"].ToString();

                                    // Each condition row is passed on as its three columns
                                    // converted to strings. If a column name is missing, the
                                    // indexer throws ArgumentException and the click ends
                                    // silently.
                                    cm.InsertAL_Condition(S_gAnswerIdSor, S_gAnswerText, S_gAnswerRealid);
                                }

                                ArrayList AL_Condition = cm.AL_getArraylist();
                                // ConditionManager combines the collected conditions with the
                                // checked count to produce the key that ZNT_getQuestion receives
                                // below.
                                S_gQuestion = cm.S_DevideCondition(AL_Condition, I_Counter);

                                // Status becomes 1 only when no sibling was counted as checked,
                                // and 0 otherwise. It is written to whichever tag NT_Tag holds at
                                // this point (see the row loop above).
                                if (I_Counter < 1)
                                {
                                    NT_Tag.getI_Status_Answer = 1;
                                }
                                else
                                {
                                    NT_Tag.getI_Status_Answer = 0;
                                }

                                // Loads the chosen question using the key returned above.
                                DataTable DT_Question = am.ZNT_getQuestion(S_gQuestion);

                                // Rows of the chosen question are added under the clicked node,
                                // skipping JudgeHammer rows. Each gets one filled level by the
                                // usual Check/QuestionMark rule. Unlike the main loop, these
                                // children are not passed to GenNextNoAnswer and nothing is pushed
                                // on the stack.
                                for (int i = 0; i < DT_Question.Rows.Count; i++)
                                {
                                    NT_Tag = am.NT_GenNode(DT_Question, i, 0);
                                    if (NT_Tag.getS_Icon_Text != "urn:mindjet:JudgeHammer")
                                    {
                                        TreeNode TN_NodeChild = tdm.createChildNode(NT_Tag, cTN_eNode);
                                        NodeTag _NT_Tag_Child = (NodeTag)TN_NodeChild.Tag;

                                        DataTable DT_gAns = null;

                                        EventManager em = new EventManager();

                                        if (em.B_CheckOtherCase(_NT_Tag_Child.getS_Icon_Text) == true)
                                        {
                                            DT_gAns = am.ZNT_getQuestion(_NT_Tag_Child.getS_Icon_Text);
                                        }
                                        else
                                        {
                                            DT_gAns = am.ZNT_getQuestion(_NT_Tag_Child.getS_Answer_Id_Real);
                                        }

                                        for (int j = 0; j < DT_gAns.Rows.Count; j++)
                                        {
                                            NodeTag _NT_gNode = am.NT_GenNode(DT_gAns, j, 0);

                                            if (_NT_Tag_Child.getS_Icon_Text == "urn:mindjet:Check")
                                            {
                                                if (_NT_gNode.getS_Icon_Text != "urn:mindjet:JudgeHammer")
                                                {
                                                    tdm.createChildNode(_NT_gNode, TN_NodeChild);
                                                }
                                            }
                                            else if (_NT_Tag_Child.getS_Icon_Text == "urn:mindjet:QuestionMark")
                                            {
                                                tdm.createChildNode(_NT_gNode, TN_NodeChild);
                                            }

                                        }
                                    }

                                }

                                cTN_eNode.ExpandAll();

                            }
                            else
                            {
                                // A node that produced no rows ends its branch. Under a Check
                                // parent nothing more happens. Otherwise B_CheckFlag, applied to
                                // the clicked node's own icon, decides whether the node is a
                                // result or the walk moves on.
                                if (B_MoreThanZero == false)
                                {
                                    if (_NT_Tag.getS_Icon_Text != "urn:mindjet:Check")
                                    {
                                        EventManager em = new EventManager();
                                        if (em.B_CheckFlag(NT_Tag.getS_Icon_Text) == false)
                                        {
                                            // If the parent has a next sibling, that sibling gets
                                            // the WhiteSmoke highlight as the next question. No
                                            // rows are loaded for it here.
                                            if (cTN_eNode.Parent.NextNode != null)
                                            {
                                                cTN_eNode.Parent.NextNode.BackColor = Color.WhiteSmoke;
                                            }
                                            else
                                            {
                                                // With no next sibling, the latest Hourglass entry
                                                // is popped. Its tag is added as a new child under
                                                // the node it was saved with, highlighted, and
                                                // loaded through GenerateNode.
                                                StackHourGlassManager shgm = new StackHourGlassManager();
                                                HourGlass HG_Popped = shgm.pop();

                                                TreeNode TN_Child_Temp = tdm.createChildNode(HG_Popped.Get_NT_Node, HG_Popped.Get_TN_Parent);
                                                TN_Child_Temp.BackColor = Color.WhiteSmoke;
                                                // If Global.B_FirstTime is still true at this point,
                                                // GenerateNode only clears the flag and the new node
                                                // stays empty.
                                                GenerateNode(TN_Child_Temp);
                                            }
                                        }
                                        else
                                        {
                                            // A flag icon ends the path. Its answer text is shown,
                                            // logged under the key Result through _gAccess, and
                                            // stored in Global.S_Result.
                                            MessageBox.Show("รหัสคัดกรอง คือ " + NT_Tag.getS_Answer_Text);
                                            _gAccess.saveCBDLog("Result", NT_Tag.getS_Answer_Text);

                                            Global.S_Result = NT_Tag.getS_Answer_Text;
                                        }
                                    }
                                }
                            }
                            // Expands the whole subtree, so the new children and their filled
                            // grandchildren are all visible.
                            cTN_eNode.ExpandAll();

                        }
                        else
                        {
                            // A Check node is filled straight from its answer id. JudgeHammer rows
                            // are dropped, and the children get no grandchildren, no
                            // GenNextNoAnswer call and no stack entries.
                            NT_Tag.getI_Status_Answer = 0;
                            TreeDesignManager tdm = new TreeDesignManager();
                            AnswerManager am = new AnswerManager();


                            DataTable DT_Ans = am.ZNT_getQuestion(NT_Tag.getS_Answer_Id_Real);

                            for (int i = 0; i < DT_Ans.Rows.Count; i++)
                            {
                                NT_Tag = am.NT_GenNode(DT_Ans, i, 0);

                                if (NT_Tag.getS_Icon_Text != "urn:mindjet:JudgeHammer")
                                {
                                    tdm.createChildNode(NT_Tag, cTN_eNode);
                                }
                            }
                            cTN_eNode.ExpandAll();
                        }
                    }
                }
                catch (Exception)
                {
                }
                
            }
        }

        /// <summary>
        /// Loads a node the code creates itself, following the click path with these differences.
        /// Its first call only clears Global.B_FirstTime. Hourglass rows are pushed on the stack
        /// instead of becoming children, and new children are not passed to GenNextNoAnswer. A flag
        /// leaf shows no result, and a popped entry is re-added without being loaded. Failures show
        /// a message box instead of being ignored.
        /// </summary>
        public void GenerateNode(TreeNode TN_eNode)
        {
            try
            {
                // While Global.B_FirstTime is true, the call only clears it, so the node passed
                // that time is never loaded.
                if (Global.B_FirstTime == false)
                {
                    // As in the click handler, the parent loses its highlight. A node with no
                    // parent throws here and ends up in the catch.
                    TN_eNode.Parent.BackColor = Color.White;

                    TreeNode cTN_eNode = TN_eNode;
                    NodeTag NT_Tag = (NodeTag)cTN_eNode.Tag;

                    if (checkNodeInside(cTN_eNode) == 0)
                    {

                        if (NT_Tag.getS_Icon_Text != "urn:mindjet:Check")
                        {
                            NT_Tag.getI_Status_Answer = 0;

                            TreeDesignManager tdm = new TreeDesignManager();
                            AnswerManager am = new AnswerManager();
                            System.Data.DataTable DT_iAns = null;

                            // The parent's tag is read without a null check. A parentless node
                            // would already have failed on the highlight line above.
                            NodeTag _NT_Tag = (NodeTag)cTN_eNode.Parent.Tag;


                            if (_NT_Tag.getS_Icon_Text == "urn:mindjet:Check")
                            {
                                if (NT_Tag.getS_Icon_Text != "urn:mindjet:NoEntry")
                                {
                                    cTN_eNode.ImageIndex = 6;
                                    cTN_eNode.SelectedImageIndex = 6;
                                }

                                DT_iAns = am.ZNT_getQuestion(NT_Tag.getS_Answer_Id_Real);

                            }
                            else
                            {

                                if (NT_Tag.getS_Icon_Text != "urn:mindjet:Hourglass")
                                {
                                    tdm.deleteNoneSelected(cTN_eNode);
                                }

                                if (cTN_eNode.ImageIndex == 2)
                                {
                                    cTN_eNode.ImageIndex = 0;
                                    cTN_eNode.SelectedImageIndex = 0;
                                }

                                EventManager em = new EventManager();

                                if (em.B_CheckOtherCase(NT_Tag.getS_Icon_Text) == true)
                                {
                                    DT_iAns = am.ZNT_getQuestion(NT_Tag.getS_Icon_Text);
                                }
                                else
                                {
                                    DT_iAns = am.ZNT_getQuestion(NT_Tag.getS_Answer_Id_Real);
                                }


                            }

                            bool B_MoreThanZero = false;

                            for (int i = 0; i < DT_iAns.Rows.Count; i++)
                            {
                                B_MoreThanZero = true;
                                NT_Tag = am.NT_GenNode(DT_iAns, i, 0);
                                // Hourglass rows never become children here. They are saved on the
                                // stack with this node as their parent, so a later pop can add
                                // them back.
                                if (NT_Tag.getS_Icon_Text != "urn:mindjet:Hourglass")
                                {
                                    TreeNode TN_NodeChild = tdm.createChildNode(NT_Tag, cTN_eNode);

                                    NodeTag _NT_Tag_Child = (NodeTag)TN_NodeChild.Tag;

                                    DataTable DT_gAns = null;

                                    EventManager em = new EventManager();

                                    if (em.B_CheckOtherCase(_NT_Tag_Child.getS_Icon_Text) == true)
                                    {
                                        DT_gAns = am.ZNT_getQuestion(_NT_Tag_Child.getS_Icon_Text);
                                    }
                                    else
                                    {
                                        DT_gAns = am.ZNT_getQuestion(_NT_Tag_Child.getS_Answer_Id_Real);
                                    }

                                    for (int j = 0; j < DT_gAns.Rows.Count; j++)
                                    {
                                        NodeTag _NT_gNode = am.NT_GenNode(DT_gAns, j, 0);

                                        if (_NT_Tag_Child.getS_Icon_Text == "urn:mindjet:Check")
                                        {
                                            if (_NT_gNode.getS_Icon_Text != "urn:mindjet:JudgeHammer")
                                            {
                                                tdm.createChildNode(_NT_gNode, TN_NodeChild);
                                            }
                                        }
                                        else if (_NT_Tag_Child.getS_Icon_Text == "urn:mindjet:QuestionMark")
                                        {
                                            tdm.createChildNode(_NT_gNode, TN_NodeChild);
                                        }
                                    }
                                }
                                else
                                {
                                    StackHourGlassManager shgm = new StackHourGlassManager();
                                    shgm.push(cTN_eNode, NT_Tag);
                                }
                            }

                            // Same NoEntry rule as in the click handler. NT_Tag again holds the
                            // last row's tag, which here may be an Hourglass row that was only
                            // pushed.
                            if (NT_Tag.getS_Icon_Text == "urn:mindjet:NoEntry")
                            {

                                int I_Counter = 0;
                                int I_RN_Neighbour = cTN_eNode.Parent.Nodes.Count;
                                TreeNode rTN_eNode = cTN_eNode.Parent;


                                for (int i = 0; i < I_RN_Neighbour - 1; i++)
                                {
                                    if (rTN_eNode.Nodes[i].ImageIndex == 6)
                                    {
                                        I_Counter++;
                                    }
                                }

                                NodeTag NT_ParentTag = (NodeTag)rTN_eNode.Tag;

                                String S_gParentAnswerId = NT_ParentTag.getS_Answer_Id_Real;
                                String S_gQuestion = "";

                                DataTable DT_Condition = am.DT_getCondition(S_gParentAnswerId);
                                ConditionManager cm = new ConditionManager();

                                for (int i = 0; i < DT_Condition.Rows.Count; i++)
                                {
                                    String S_gAnswerIdSor = DT_Condition.Rows[i]["answer_id_sor"].ToString();
                                    String S_gAnswerText = DT_Condition.Rows[i]["answer_text"].ToString();
                                    String S_gAnswerRealid = DT_Condition.Rows[i]["answer_id_real"].ToString();

                                    cm.InsertAL_Condition(S_gAnswerIdSor, S_gAnswerText, S_gAnswerRealid);
                                }
                                ArrayList AL_Condition = cm.AL_getArraylist();
                                S_gQuestion = cm.S_DevideCondition(AL_Condition, I_Counter);

                                if (I_Counter < 1)
                                {
                                    NT_Tag.getI_Status_Answer = 1;
                                }
                                else
                                {
                                    NT_Tag.getI_Status_Answer = 0;
                                }

                                DataTable DT_Question = am.ZNT_getQuestion(S_gQuestion);

                                for (int i = 0; i < DT_Question.Rows.Count; i++)
                                {
                                    NT_Tag = am.NT_GenNode(DT_Question, i, 0);
                                    if (NT_Tag.getS_Icon_Text != "urn:mindjet:JudgeHammer")
                                    {
                                        TreeNode TN_NodeChild = tdm.createChildNode(NT_Tag, cTN_eNode);
                                        NodeTag _NT_Tag_Child = (NodeTag)TN_NodeChild.Tag;

                                        DataTable DT_gAns = null;

                                        EventManager em = new EventManager();

                                        if (em.B_CheckOtherCase(_NT_Tag_Child.getS_Icon_Text) == true)
                                        {
                                            DT_gAns = am.ZNT_getQuestion(_NT_Tag_Child.getS_Icon_Text);
                                        }
                                        else
                                        {
                                            DT_gAns = am.ZNT_getQuestion(_NT_Tag_Child.getS_Answer_Id_Real);
                                        }

                                        for (int j = 0; j < DT_gAns.Rows.Count; j++)
                                        {
                                            NodeTag _NT_gNode = am.NT_GenNode(DT_gAns, j, 0);

                                            if (_NT_Tag_Child.getS_Icon_Text == "urn:mindjet:Check")
                                            {
                                                if (_NT_gNode.getS_Icon_Text != "urn:mindjet:JudgeHammer")
                                                {
                                                    tdm.createChildNode(_NT_gNode, TN_NodeChild);
                                                }
                                            }
                                            else if (_NT_Tag_Child.getS_Icon_Text == "urn:mindjet:QuestionMark")
                                            {
                                                tdm.createChildNode(_NT_gNode, TN_NodeChild);
                                            }

                                        }
                                    }

                                }

                                cTN_eNode.ExpandAll();

                            }
                            else
                            {
                                // At the end of a branch, the parent's next sibling is
                                // highlighted. If there is none, the latest Hourglass entry is
                                // re-added under its saved parent and highlighted, but unlike the
                                // click path it is not loaded. A flag icon leads to no action
                                // here.
                                if (B_MoreThanZero == false)
                                {
                                    if (_NT_Tag.getS_Icon_Text != "urn:mindjet:Check")
                                    {
                                        EventManager em = new EventManager();
                                        if (em.B_CheckFlag(NT_Tag.getS_Icon_Text) == false)
                                        {
                                            if (cTN_eNode.Parent.NextNode != null)
                                            {
                                                cTN_eNode.Parent.NextNode.BackColor = Color.WhiteSmoke;
                                            }
                                            else
                                            {
                                                StackHourGlassManager shgm = new StackHourGlassManager();
                                                HourGlass HG_Popped = shgm.pop();

                                                // The popped entry supplies both the tag and the
                                                // parent for the new child.
                                                TreeNode TN_Child_Temp = tdm.createChildNode(HG_Popped.Get_NT_Node, HG_Popped.Get_TN_Parent);
                                                TN_Child_Temp.BackColor = Color.WhiteSmoke;
                                            }
                                        }

                                    }
                                }
                            }
                            cTN_eNode.ExpandAll();

                        }
                        else
                        {
                            NT_Tag.getI_Status_Answer = 0;
                            TreeDesignManager tdm = new TreeDesignManager();
                            AnswerManager am = new AnswerManager();


                            DataTable DT_Ans = am.ZNT_getQuestion(NT_Tag.getS_Answer_Id_Real);

                            for (int i = 0; i < DT_Ans.Rows.Count; i++)
                            {
                                NT_Tag = am.NT_GenNode(DT_Ans, i, 0);

                                if (NT_Tag.getS_Icon_Text != "urn:mindjet:JudgeHammer")
                                {
                                    tdm.createChildNode(NT_Tag, cTN_eNode);
                                }
                            }
                            cTN_eNode.ExpandAll();
                        }
                    }
                }
                else
                {
                    // Only clears the flag; the passed node is left as it is.
                    Global.B_FirstTime = false;
                }

            }
            catch (Exception)
            {
                // Any exception above, including one from a null parent, a null table or a missing
                // column, ends here with a fixed message. Children added before the failure stay
                // in the tree.
                MessageBox.Show("ไม่มีข้อมูลที่คุณเรียก");

            }
        }

        /// <summary>
        /// Returns the number of direct children. Every caller treats 0 as not yet loaded.
        /// </summary>
        public int checkNodeInside(TreeNode TN_Node)
        {
            return TN_Node.Nodes.Count;
        }

        /// <summary>
        /// Builds the same eleven image keys as initialTreeView, plus a context menu holding a
        /// single item.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeDesign));
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "R_Check");
            this.imageList2.Images.SetKeyName(1, "Button");
            this.imageList2.Images.SetKeyName(2, "R_UCheck");
            this.imageList2.Images.SetKeyName(3, "R_UCheck2");
            this.imageList2.Images.SetKeyName(4, "Quest");
            this.imageList2.Images.SetKeyName(5, "C_UCheck");
            this.imageList2.Images.SetKeyName(6, "C_Check");
            this.imageList2.Images.SetKeyName(7, "FlagsGreen");
            this.imageList2.Images.SetKeyName(8, "FlagsPurple");
            this.imageList2.Images.SetKeyName(9, "FlagsRed");
            this.imageList2.Images.SetKeyName(10, "FlagsYellow");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(106, 26);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(105, 22);
            this.toolStripMenuItem1.Text = "ยกเลิก";
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Pre-loads one node the same way as a click, used for each child added by the click
        /// handler. Rows are always added, and the node is pushed on the hourglass stack with each
        /// Hourglass row.
        /// </summary>
        public void GenNextNoAnswer(TreeNode TN_Node)
        {
            // Unlike the click handler, this does not reset the parent's highlight, and errors
            // show a message box instead of being swallowed.
            try
            {

                TreeNode cTN_eNode = TN_Node;
                NodeTag NT_Tag = (NodeTag)cTN_eNode.Tag;

                // A child that already received grandchildren during the caller's fill is skipped.
                // In practice, only children that ended up with none are loaded.
                if (checkNodeInside(cTN_eNode) == 0)
                {


                    if (NT_Tag.getS_Icon_Text != "urn:mindjet:Check")
                    {
                        NT_Tag.getI_Status_Answer = 0;

                        TreeDesignManager tdm = new TreeDesignManager();
                        AnswerManager am = new AnswerManager();
                        System.Data.DataTable DT_iAns = null;

                        // When called from the click handler, the parent here is the clicked node,
                        // so the clicked node's icon decides the mode for this child.
                        NodeTag _NT_Tag = (NodeTag)cTN_eNode.Parent.Tag;


                        if (_NT_Tag.getS_Icon_Text == "urn:mindjet:Check")
                        {
                            if (NT_Tag.getS_Icon_Text != "urn:mindjet:NoEntry")
                            {
                                cTN_eNode.ImageIndex = 6;
                                cTN_eNode.SelectedImageIndex = 6;
                            }

                            DT_iAns = am.ZNT_getQuestion(NT_Tag.getS_Answer_Id_Real);

                        }
                        else
                        {

                            if (NT_Tag.getS_Icon_Text != "urn:mindjet:Hourglass")
                            {
                                tdm.deleteNoneSelected(cTN_eNode);
                            }

                            if (cTN_eNode.ImageIndex == 2)
                            {
                                cTN_eNode.ImageIndex = 0;
                                cTN_eNode.SelectedImageIndex = 0;
                            }

                            EventManager em = new EventManager();

                            if (em.B_CheckOtherCase(NT_Tag.getS_Icon_Text) == true)
                            {
                                DT_iAns = am.ZNT_getQuestion(NT_Tag.getS_Icon_Text);
                            }
                            else
                            {
                                DT_iAns = am.ZNT_getQuestion(NT_Tag.getS_Answer_Id_Real);
                            }


                        }

                        bool B_MoreThanZero = false;

                        // Rows become children with one filled level each, but they are not passed
                        // to GenNextNoAnswer again, so the look-ahead stops at this depth.
                        for (int i = 0; i < DT_iAns.Rows.Count; i++)
                        {
                            B_MoreThanZero = true;
                            NT_Tag = am.NT_GenNode(DT_iAns, i, 0);

                            TreeNode TN_NodeChild = tdm.createChildNode(NT_Tag, cTN_eNode);

                            NodeTag _NT_Tag_Child = (NodeTag)TN_NodeChild.Tag;

                            DataTable DT_gAns = null;

                            EventManager em = new EventManager();

                            if (em.B_CheckOtherCase(_NT_Tag_Child.getS_Icon_Text) == true)
                            {
                                DT_gAns = am.ZNT_getQuestion(_NT_Tag_Child.getS_Icon_Text);
                            }
                            else
                            {
                                DT_gAns = am.ZNT_getQuestion(_NT_Tag_Child.getS_Answer_Id_Real);
                            }

                            for (int j = 0; j < DT_gAns.Rows.Count; j++)
                            {
                                NodeTag _NT_gNode = am.NT_GenNode(DT_gAns, j, 0);

                                if (_NT_Tag_Child.getS_Icon_Text == "urn:mindjet:Check")
                                {
                                    if (_NT_gNode.getS_Icon_Text != "urn:mindjet:JudgeHammer")
                                    {
                                        tdm.createChildNode(_NT_gNode, TN_NodeChild);
                                    }
                                }
                                else if (_NT_Tag_Child.getS_Icon_Text == "urn:mindjet:QuestionMark")
                                {
                                    tdm.createChildNode(_NT_gNode, TN_NodeChild);
                                }

                            }
                            StackHourGlassManager shgm = new StackHourGlassManager();
                            // As in the click handler, only an Hourglass row is pushed, pairing
                            // this node with the row's tag.
                            if (NT_Tag.getS_Icon_Text == "urn:mindjet:Hourglass")
                            {
                                shgm.push(cTN_eNode, NT_Tag);
                            }
                        }

                        // NoEntry handling matches the click handler and reads the last row's tag.
                        if (NT_Tag.getS_Icon_Text == "urn:mindjet:NoEntry")
                        {

                            int I_Counter = 0;
                            int I_RN_Neighbour = cTN_eNode.Parent.Nodes.Count;
                            TreeNode rTN_eNode = cTN_eNode.Parent;


                            for (int i = 0; i < I_RN_Neighbour - 1; i++)
                            {
                                if (rTN_eNode.Nodes[i].ImageIndex == 6)
                                {
                                    I_Counter++;
                                }
                            }

                            NodeTag NT_ParentTag = (NodeTag)rTN_eNode.Tag;

                            String S_gParentAnswerId = NT_ParentTag.getS_Answer_Id_Real;
                            String S_gQuestion = "";

                            // Conditions come from the answer id of this node's parent, which is
                            // the clicked node when the call comes from the click handler.
                            DataTable DT_Condition = am.DT_getCondition(S_gParentAnswerId);
                            ConditionManager cm = new ConditionManager();

                            for (int i = 0; i < DT_Condition.Rows.Count; i++)
                            {
                                String S_gAnswerIdSor = DT_Condition.Rows[i]["answer_id_sor"].ToString();
                                String S_gAnswerText = DT_Condition.Rows[i]["answer_text"].ToString();
                                String S_gAnswerRealid = DT_Condition.Rows[i]["answer_id_real"].ToString();

                                cm.InsertAL_Condition(S_gAnswerIdSor, S_gAnswerText, S_gAnswerRealid);
                            }

                            ArrayList AL_Condition = cm.AL_getArraylist();
                            S_gQuestion = cm.S_DevideCondition(AL_Condition, I_Counter);

                            if (I_Counter < 1)
                            {
                                NT_Tag.getI_Status_Answer = 1;
                            }
                            else
                            {
                                NT_Tag.getI_Status_Answer = 0;
                            }

                            DataTable DT_Question = am.ZNT_getQuestion(S_gQuestion);

                            for (int i = 0; i < DT_Question.Rows.Count; i++)
                            {
                                NT_Tag = am.NT_GenNode(DT_Question, i, 0);
                                if (NT_Tag.getS_Icon_Text != "urn:mindjet:JudgeHammer")
                                {
                                    TreeNode TN_NodeChild = tdm.createChildNode(NT_Tag, cTN_eNode);
                                    NodeTag _NT_Tag_Child = (NodeTag)TN_NodeChild.Tag;

                                    DataTable DT_gAns = null;

                                    EventManager em = new EventManager();

                                    if (em.B_CheckOtherCase(_NT_Tag_Child.getS_Icon_Text) == true)
                                    {
                                        DT_gAns = am.ZNT_getQuestion(_NT_Tag_Child.getS_Icon_Text);
                                    }
                                    else
                                    {
                                        DT_gAns = am.ZNT_getQuestion(_NT_Tag_Child.getS_Answer_Id_Real);
                                    }

                                    for (int j = 0; j < DT_gAns.Rows.Count; j++)
                                    {
                                        NodeTag _NT_gNode = am.NT_GenNode(DT_gAns, j, 0);

                                        if (_NT_Tag_Child.getS_Icon_Text == "urn:mindjet:Check")
                                        {
                                            if (_NT_gNode.getS_Icon_Text != "urn:mindjet:JudgeHammer")
                                            {
                                                tdm.createChildNode(_NT_gNode, TN_NodeChild);
                                            }
                                        }
                                        else if (_NT_Tag_Child.getS_Icon_Text == "urn:mindjet:QuestionMark")
                                        {
                                            tdm.createChildNode(_NT_gNode, TN_NodeChild);
                                        }

                                    }
                                }

                            }

                            cTN_eNode.ExpandAll();

                        }
                        else
                        {
                            // Here the parent is the clicked node, so at the end of a branch it is
                            // the clicked node's next sibling that gets the highlight. Otherwise
                            // the latest Hourglass entry is popped and re-added. A flag icon
                            // produces no result here, unlike in a real click.
                            if (B_MoreThanZero == false)
                            {
                                if (_NT_Tag.getS_Icon_Text != "urn:mindjet:Check")
                                {
                                    EventManager em = new EventManager();
                                    if (em.B_CheckFlag(NT_Tag.getS_Icon_Text) == false)
                                    {
                                        if (cTN_eNode.Parent.NextNode != null)
                                        {
                                            cTN_eNode.Parent.NextNode.BackColor = Color.WhiteSmoke;
                                        }
                                        else
                                        {
                                            // Ends with GenerateNode. If Global.B_FirstTime is
                                            // true, that call only clears the flag and leaves the
                                            // re-added node empty.
                                            StackHourGlassManager shgm = new StackHourGlassManager();
                                            HourGlass HG_Popped = shgm.pop();

                                            TreeNode TN_Child_Temp = tdm.createChildNode(HG_Popped.Get_NT_Node, HG_Popped.Get_TN_Parent);
                                            TN_Child_Temp.BackColor = Color.WhiteSmoke;
                                            GenerateNode(TN_Child_Temp);
                                        }
                                    }

                                }
                            }
                        }
                        cTN_eNode.ExpandAll();

                    }
                    else
                    {
                        // Check nodes are filled directly from their answer id, dropping
                        // JudgeHammer rows and adding no further levels.
                        NT_Tag.getI_Status_Answer = 0;
                        TreeDesignManager tdm = new TreeDesignManager();
                        AnswerManager am = new AnswerManager();


                        DataTable DT_Ans = am.ZNT_getQuestion(NT_Tag.getS_Answer_Id_Real);

                        for (int i = 0; i < DT_Ans.Rows.Count; i++)
                        {
                            NT_Tag = am.NT_GenNode(DT_Ans, i, 0);

                            if (NT_Tag.getS_Icon_Text != "urn:mindjet:JudgeHammer")
                            {
                                tdm.createChildNode(NT_Tag, cTN_eNode);
                            }
                        }
                        cTN_eNode.ExpandAll();
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, such as a null table, a failed cast or a missing column, shows this
                // fixed message. Children added before the failure remain in the tree.
                MessageBox.Show("ไม่มีข้อมูลที่คุณเรียก");

            }
        }
    }
}
