/*
 * Lays out four labelled text boxes and one button in code. The button's handler copies the four
 * texts into the static fields of GlobalAccess, hides this form and shows a new FormCBD. The
 * fields are set before FormCBD is constructed, so FormCBD can read them as it starts. Nothing is
 * checked, so an empty box passes on as an empty string, and a second registration overwrites the
 * first.
 */
using System;
using System.Windows.Forms;

namespace DemoTree
{
    /// <summary>
    /// The start: the user registers name, position, department and place, which go into
    /// GlobalAccess and from there into FormCBD and every log record.
    /// </summary>
    public class FormRegister : Form
    {

        #region protected member functions (2)
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null here and only
            // base.Dispose runs, which disposes the child controls along with the form.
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
            this.label3 = new System.Windows.Forms.Label();
            this.txtFLNAME = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPOSITION = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDEPARTMENT = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPLACE = new System.Windows.Forms.TextBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label3.Location = new System.Drawing.Point(12, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "ชื่อ - สกุล";
            // 
            // txtFLNAME
            // 
            this.txtFLNAME.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txtFLNAME.Location = new System.Drawing.Point(119, 12);
            this.txtFLNAME.Name = "txtFLNAME";
            this.txtFLNAME.Size = new System.Drawing.Size(323, 26);
            this.txtFLNAME.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label4.Location = new System.Drawing.Point(12, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 20);
            this.label4.TabIndex = 5;
            this.label4.Text = "ตำแหน่ง";
            // 
            // txtPOSITION
            // 
            this.txtPOSITION.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txtPOSITION.Location = new System.Drawing.Point(119, 44);
            this.txtPOSITION.Name = "txtPOSITION";
            this.txtPOSITION.Size = new System.Drawing.Size(323, 26);
            this.txtPOSITION.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label2.Location = new System.Drawing.Point(12, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 20);
            this.label2.TabIndex = 6;
            this.label2.Text = "หน่วยงาน";
            // 
            // txtDEPARTMENT
            // 
            this.txtDEPARTMENT.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txtDEPARTMENT.Location = new System.Drawing.Point(119, 76);
            this.txtDEPARTMENT.Name = "txtDEPARTMENT";
            this.txtDEPARTMENT.Size = new System.Drawing.Size(323, 26);
            this.txtDEPARTMENT.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label5.Location = new System.Drawing.Point(12, 111);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(91, 20);
            this.label5.TabIndex = 7;
            this.label5.Text = "สถานที่ใช้งาน";
            // 
            // txtPLACE
            // 
            this.txtPLACE.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txtPLACE.Location = new System.Drawing.Point(119, 108);
            this.txtPLACE.Name = "txtPLACE";
            this.txtPLACE.Size = new System.Drawing.Size(323, 26);
            this.txtPLACE.TabIndex = 3;
            // 
            // btnLogin
            // 
            this.btnLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.btnLogin.Location = new System.Drawing.Point(330, 146);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(112, 40);
            this.btnLogin.TabIndex = 8;
            this.btnLogin.Text = "ลงทะเบียนเข้า";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // FormRegister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(456, 198);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtFLNAME);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtPOSITION);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDEPARTMENT);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtPLACE);
            this.Controls.Add(this.btnLogin);
            this.Name = "FormRegister";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ITEMS : CBD Program";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region private member variables (10)
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtFLNAME;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPOSITION;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDEPARTMENT;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPLACE;
        private System.Windows.Forms.Button btnLogin;
        #endregion

        public FormRegister()
        {
            // Creates every control; until it runs, all the control fields are null.
            InitializeComponent();
        }

        /// <summary>
        /// FormRegister stays the main form while hidden, so FormCBD's logout or closing its window
        /// ends the program.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            GlobalAccess.FLNAME = txtFLNAME.Text;
            GlobalAccess.POSITION = txtPOSITION.Text;
            GlobalAccess.DEPARTMENT = txtDEPARTMENT.Text;
            GlobalAccess.PLACE = txtPLACE.Text;
            this.Hide();
            new FormCBD().Show();
        }
    }
}
