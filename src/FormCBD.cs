/*
 * Main window: it shows the signed-in user's details, fills a combo box with module names, and
 * builds a question tree for the chosen module. Picking a module calls genTree, which puts a new
 * tree control into the lower split panel and fills it from AnswerManager queries. Selecting a
 * node later expands it on demand through treeView_AfterSelect. The tree manager and the
 * AnswerManager are fields replaced together on each genTree call, and the handler is subscribed
 * only after both are set. Logging out or closing writes a logout entry through GlobalAccess and
 * ends the message loop.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;

namespace DemoTree
{
    public class FormCBD : Form
    {

        #region protected member functions (10)
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCBD));
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.ddlModule = new System.Windows.Forms.ComboBox();
            this.txtPLACE = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDEPARTMENT = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPOSITION = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFLNAME = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnLogout = new System.Windows.Forms.Button();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.btnLogout);
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            this.splitContainer2.Panel1.Controls.Add(this.txtPLACE);
            this.splitContainer2.Panel1.Controls.Add(this.label5);
            this.splitContainer2.Panel1.Controls.Add(this.label4);
            this.splitContainer2.Panel1.Controls.Add(this.txtDEPARTMENT);
            this.splitContainer2.Panel1.Controls.Add(this.label3);
            this.splitContainer2.Panel1.Controls.Add(this.txtPOSITION);
            this.splitContainer2.Panel1.Controls.Add(this.label2);
            this.splitContainer2.Panel1.Controls.Add(this.txtFLNAME);
            this.splitContainer2.Panel1.Controls.Add(this.ddlModule);
            this.splitContainer2.Size = new System.Drawing.Size(1008, 652);
            this.splitContainer2.SplitterDistance = 102;
            this.splitContainer2.TabIndex = 1;
            // 
            // ddlModule
            // 
            this.ddlModule.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.ddlModule.FormattingEnabled = true;
            this.ddlModule.Location = new System.Drawing.Point(119, 70);
            this.ddlModule.Name = "ddlModule";
            this.ddlModule.Size = new System.Drawing.Size(759, 28);
            this.ddlModule.TabIndex = 0;
            this.ddlModule.SelectedIndexChanged += new System.EventHandler(this.ddlModule_SelectedIndexChanged);
            // 
            // txtPLACE
            // 
            this.txtPLACE.Enabled = false;
            this.txtPLACE.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txtPLACE.Location = new System.Drawing.Point(555, 38);
            this.txtPLACE.Name = "txtPLACE";
            this.txtPLACE.Size = new System.Drawing.Size(323, 26);
            this.txtPLACE.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label5.Location = new System.Drawing.Point(448, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(91, 20);
            this.label5.TabIndex = 15;
            this.label5.Text = "สถานที่ใช้งาน";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label4.Location = new System.Drawing.Point(448, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 20);
            this.label4.TabIndex = 14;
            this.label4.Text = "ตำแหน่ง";
            // 
            // txtDEPARTMENT
            // 
            this.txtDEPARTMENT.Enabled = false;
            this.txtDEPARTMENT.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txtDEPARTMENT.Location = new System.Drawing.Point(119, 38);
            this.txtDEPARTMENT.Name = "txtDEPARTMENT";
            this.txtDEPARTMENT.Size = new System.Drawing.Size(323, 26);
            this.txtDEPARTMENT.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label3.Location = new System.Drawing.Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 20);
            this.label3.TabIndex = 13;
            this.label3.Text = "ชื่อ - สกุล";
            // 
            // txtPOSITION
            // 
            this.txtPOSITION.Enabled = false;
            this.txtPOSITION.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txtPOSITION.Location = new System.Drawing.Point(555, 6);
            this.txtPOSITION.Name = "txtPOSITION";
            this.txtPOSITION.Size = new System.Drawing.Size(323, 26);
            this.txtPOSITION.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 20);
            this.label2.TabIndex = 10;
            this.label2.Text = "หน่วยงาน";
            // 
            // txtFLNAME
            // 
            this.txtFLNAME.Enabled = false;
            this.txtFLNAME.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txtFLNAME.Location = new System.Drawing.Point(119, 6);
            this.txtFLNAME.Name = "txtFLNAME";
            this.txtFLNAME.Size = new System.Drawing.Size(323, 26);
            this.txtFLNAME.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label1.Location = new System.Drawing.Point(12, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 20);
            this.label1.TabIndex = 16;
            this.label1.Text = "อาการนำสำคัญ";
            // 
            // btnLogout
            // 
            this.btnLogout.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.btnLogout.Location = new System.Drawing.Point(884, 6);
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.Size = new System.Drawing.Size(112, 58);
            this.btnLogout.TabIndex = 17;
            this.btnLogout.Text = "ลงทะเบียนออก";
            this.btnLogout.UseVisualStyleBackColor = true;
            this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
            // 
            // FormCBD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 652);
            this.Controls.Add(this.splitContainer2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormCBD";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ITEMS : CBD Program";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCBD_FormClosing);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region private member variables (3)
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Instance used only for saveCBDLog; the user details are read from GlobalAccess static
        /// fields instead.
        /// </summary>
        GlobalAccess _gAccess = new GlobalAccess();

        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ComboBox ddlModule;
        #endregion


        /// <summary>
        /// Null until the first module is picked, then replaced on every genTree call.
        /// </summary>
        private TreeDesignManager ZTDM_Tree;
        private AnswerManager ZAM_Answer;
        private System.Windows.Forms.TextBox txtPLACE;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDEPARTMENT;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtPOSITION;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFLNAME;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnLogout;

        #region constructors (2)
        /// <summary>
        /// Order matters: InitializeComponent must create the text boxes and combo box before
        /// bindInitData and genDdlModule write into them.
        /// </summary>
        public FormCBD()
        {
            InitializeComponent();
            bindInitData();
            genDdlModule();
        }

        public void bindInitData()
        {
            txtFLNAME.Text = GlobalAccess.FLNAME;
            txtPOSITION.Text = GlobalAccess.POSITION;
            txtDEPARTMENT.Text = GlobalAccess.DEPARTMENT;
            txtPLACE.Text = GlobalAccess.PLACE;
        }

        /// <summary>
        /// Adds the first column of each row in display order. Adding items leaves the selection
        /// unchanged, so no tree is built until the user picks an item.
        /// </summary>
        public void genDdlModule()
        {
            ////Binding Dropdownlist
            AnswerManager objAnswer1 = new AnswerManager();
            DataSet dsCombo = objAnswer1.getModuleList();
            for (int i = 0; i < dsCombo.Tables[0].Rows.Count; i++)
            {
                ddlModule.Items.Add(dsCombo.Tables[0].Rows[i][0].ToString());
            }


        }
        #region generate Button
        public void genTree(string module)
        {
            // A new tree per call, so the previous tree and its AfterSelect subscription are not
            // reused; the previous one is disposed first.
            if (ZTDM_Tree != null)
            {
                ZTDM_Tree.TD_BaseTree.Dispose();
                ZTDM_Tree.Dispose();
            }
            ZTDM_Tree = new TreeDesignManager(null);
            try
            {
                // Removes the old tree control from Panel2; any exception here is swallowed so the
                // new tree is still added below.
                splitContainer2.Panel2.Controls.Clear();
            }
            catch (Exception)
            {


            }
            ZAM_Answer = new AnswerManager();
            // Subscribed only after ZAM_Answer is assigned, because the handler queries through
            // it.
            ZTDM_Tree.AfterSelect += new TreeViewEventHandler(this.treeView_AfterSelect);
            // The shared stack in Global starts empty for each new tree.
            Global.AL_Stack = new ArrayList();

            ////ใส่  Control ให้ ชัด SplitConlain Panel2
            splitContainer2.Panel2.Controls.Add(ZTDM_Tree.TD_BaseTree);

            /////ดึง Id ของ Serie จริง
            Global.TN_Root = ZTDM_Tree.TrN_CreateNode("เริ่มต้นคำถาม CBD");
            ////ค้นหาว่า ตัว Serie นั้น มีความสอดคล้องกับคำถามใหนบ้าง นำคำถามทั้งหมด ที่สอดคล้องกัน มาเก็บไว้ ในรูปแบบ tableI
            string S_Serie_Id_Real = ZAM_Answer.S_getRealModuleId("Module " + module);
            // The series id selects its top-level rows. Row 0 must exist, because NT_GenNode
            // indexes it directly and throws on an empty result. For module 3 the name looked up
            // is Module 3.
            DataTable DT_Question_Current = ZAM_Answer.ZNT_getQuestion(S_Serie_Id_Real);
            ///ทำการ  เก็บ ข้อมูลใน DataTable เก็บลงใน Node แต่ละ Node 
            ///สำหรับ Module แล้ว Id_Souce จะเป็น ตัว Serie_Id_Real แต่ 
            ///สำหรับตัวคำถาม Yes or no ตัว Id_ Source ของลูก จะ เป็น ตัว Id_Realของ พ่อ
            NodeTag ZNT_Node_Current = ZAM_Answer.NT_GenNode(DT_Question_Current, 0, 1);
            ZTDM_Tree.createChildNode(ZNT_Node_Current, Global.TN_Root); ///Class Manager นั้น จะเป็นการ สร้าง Node ลูกต่อจาก Node ปัจบัน
            ///หลังจากทำ Loop เสร็จ จะ เลือก Node แรกของชุดนั้น มา Generate ลูก ต่อไป

            DT_Question_Current = ZAM_Answer.ZNT_getQuestion(ZNT_Node_Current.getS_Answer_Id_Real);
            // Each row under that first node is also attached straight to the root, beside it, and
            // gets its own children one level lower. Deeper levels are left for
            // treeView_AfterSelect. Result: root has the first node and q1, q2 and so on, and each
            // q holds its children.
            for (int a = 0; a < DT_Question_Current.Rows.Count; a++)
            {
                ZNT_Node_Current = ZAM_Answer.NT_GenNode(DT_Question_Current, a, 1);
                TreeNode ZTN_Node_Current = ZTDM_Tree.createChildNode(ZNT_Node_Current, Global.TN_Root);/// สร้าง Node

                //Node Child Yes or No
                DataTable DT_Question_Child = ZAM_Answer.ZNT_getQuestion(ZNT_Node_Current.getS_Answer_Id_Real);

                for (int b = 0; b < DT_Question_Child.Rows.Count; b++)
                {
                    ZNT_Node_Current = ZAM_Answer.NT_GenNode(DT_Question_Child, b, 1);
                    ZTDM_Tree.createChildNode(ZNT_Node_Current, ZTN_Node_Current);

                }

            }

        }


        #endregion Close


        /// <summary>
        /// Builds controls only: the text boxes and combo box stay empty and no tree is created.
        /// </summary>
        public FormCBD(string module)
        {
            InitializeComponent();
        }
        #endregion

        #region public member functions (1)
        /// <summary>
        /// A child carrying the selected node's own tag is added first, and the rows linked to the
        /// tag's Id_Real are added beneath that child. A node that already has children is left
        /// as it is.
        /// </summary>
        public void treeView_AfterSelect(Object sender, TreeViewEventArgs e)
        {
            ///ใช้ในกรณี ต้อง  ใช้ sender เพือ  render ก่อนเริ่มต้นการทำงานของ Event
            MessageBox.Show("ddddd");
            TreeNode tn_SelectNode = e.Node;
            if (ZTDM_Tree.checkNodeInside(tn_SelectNode) != 0)
            {
                return;
            }
            NodeTag NT_tag = (NodeTag)tn_SelectNode.Tag;
            TreeNode TN_Tree = ZTDM_Tree.createChildNode(NT_tag, tn_SelectNode);

            // Rows whose ANSWER_ID_SOR equals the selected node's Id_Real; with no rows, the new
            // child stays without children.
            DataTable DT_Question_Child = ZAM_Answer.ZNT_getQuestion(NT_tag.getS_Answer_Id_Real);

            for (int b = 0; b < DT_Question_Child.Rows.Count; b++)
            {
                NT_tag = ZAM_Answer.NT_GenNode(DT_Question_Child, b, 1);
                ZTDM_Tree.createChildNode(NT_tag, TN_Tree);
            }

        }

        #endregion



        /// <summary>
        /// The item text is split on spaces and the second word picks the module: Module 12 : text
        /// gives 12. Text without a space throws at SS[1]. A second word outside 1 to 25 falls to
        /// default and builds module 1.
        /// </summary>
        void ddlModule_SelectedIndexChanged(object sender, EventArgs e)
        {




            string ddlName = ddlModule.Text;
            string[] SS = ddlName.Split(' ');
            switch (SS[1])
            {
                case "1":
                    {
                        genTree("1");
                        break;
                    }
                case "2":
                    {
                        genTree("2");
                        break;
                    }
                case "3":
                    {
                        genTree("3");
                        break;
                    }
                case "4":
                    {
                        genTree("4");
                        break;
                    }

                case "5":
                    {
                        genTree("5");
                        break;
                    }

                case "6":
                    {
                        genTree("6");
                        break;
                    }

                case "7":
                    {
                        genTree("7");
                        break;
                    }

                case "8":
                    {
                        genTree("8");
                        break;
                    }

                case "9":
                    {
                        genTree("9");
                        break;
                    }

                case "10":
                    {
                        genTree("10");
                        break;
                    }
                case "11":
                    {
                        genTree("11");
                        break;
                    }
                case "12":
                    {
                        genTree("12");
                        break;
                    }
                case "13":
                    {
                        genTree("13");
                        break;
                    }
                case "14":
                    {
                        genTree("14");
                        break;
                    }

                case "15":
                    {
                        genTree("15");
                        break;
                    }
                case "16":
                    {
                        genTree("16");
                        break;
                    }
                case "17":
                    {
                        genTree("17");
                        break;
                    }
                case "18":
                    {
                        genTree("18");
                        break;
                    }
                case "19":
                    {
                        genTree("19");
                        break;
                    }

                case "20":
                    {
                        genTree("20");
                        break;
                    }
                case "21":
                    {
                        genTree("21");
                        break;
                    }
                case "22":
                    {
                        genTree("22");
                        break;
                    }

                case "23":
                    {
                        genTree("23");
                        break;
                    }
                case "24":
                    {
                        genTree("24");
                        break;
                    }

                case "25":
                    {
                        genTree("25");
                        break;
                    }

                default:
                    {
                        genTree("1");
                        break;
                    }


            }


        }

        /// <summary>
        /// Writes a logout entry through GlobalAccess, then ends the message loop on this thread,
        /// which closes its forms.
        /// </summary>
        private void btnLogout_Click(object sender, EventArgs e)
        {
            _gAccess.saveCBDLog("logout");
            Application.ExitThread();
            
        }

        /// <summary>
        /// Same logout entry and thread exit when the window is closed by any other means.
        /// </summary>
        private void FormCBD_FormClosing(object sender, FormClosingEventArgs e)
        {
            _gAccess.saveCBDLog("logout");
            Application.ExitThread();
        }

    }
}
