/*
 * Checks the program's data path end to end. Registering through FormRegister must fill FormCBD
 * and its module list, a module name must map to its id, and a missing database must give an empty
 * id. Controls are found by their Name through Controls.Find, so renaming a designer field breaks
 * these tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DemoTree.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void Registering_ShowsTheUserAndTheListedModulesOnFormCBD()
        {
            FormRegister register = new FormRegister();
            string[] values = { "สมชาย ใจดี", "พยาบาล", "ผู้ป่วยนอก", "โรงพยาบาลทดสอบ" };
            string[] boxes = { "txtFLNAME", "txtPOSITION", "txtDEPARTMENT", "txtPLACE" };
            for (int i = 0; i < boxes.Length; i++)
            {
                register.Controls.Find(boxes[i], true)[0].Text = values[i];
            }
            register.Show();

            ((Button)register.Controls.Find("btnLogin", true)[0]).PerformClick();

            FormCBD main = Application.OpenForms.OfType<FormCBD>().Single();
            try
            {
                Assert.False(register.Visible);
                // FormCBD is expected to use the same box names as FormRegister, so one name list
                // checks both forms.
                Assert.Equal(values, boxes.Select(b => main.Controls.Find(b, true)[0].Text));
                ComboBox modules = (ComboBox)main.Controls.Find("ddlModule", true)[0];
                Assert.Equal(new[] { "Module 1 : ปวดศีรษะ", "Module 2 : เจ็บหน้าอก" }, modules.Items.Cast<string>());
            }
            finally
            {
                main.Dispose();
                register.Dispose();
            }
        }

        [Fact]
        public void RealModuleId_IsTheHighestVersionAndAQuoteStaysInTheName()
        {
            AnswerManager am = new AnswerManager();

            Assert.Equal("1", am.S_getRealModuleId("Module 1"));
            // The quote must stay part of the name being looked up, so no module matches and the
            // id is empty rather than that of Module 2.
            Assert.Equal("", am.S_getRealModuleId("x' OR SERIE_NAME = 'Module 2"));
        }

        [Fact]
        public void MissingDatabase_GivesAnEmptyIdAndMakesNoFile()
        {
            string home = Environment.CurrentDirectory;
            string empty = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            // A new, empty folder makes the database file missing if it is opened by a relative
            // path; with FailIfMissing set in the OleDb stub, SQLite then fails instead of
            // creating the file.
            Environment.CurrentDirectory = empty;
            try
            {
                Assert.Equal("", new ManagerBase().S_GetRealModuleId("SELECT * FROM SERIE"));
                Assert.False(File.Exists("CBD.mdb"));
            }
            finally
            {
                Environment.CurrentDirectory = home;
                Directory.Delete(empty, true);
            }
        }
    }
}
