/*
 * Checks that log records reach the log service. Each test sets the four user fields of
 * GlobalAccess, causes one log write, then reads the service's log file and compares the
 * tab-separated fields after the leading time. The first test calls saveCBDLog directly; the
 * second clicks FormCBD's logout button on a separate STA thread and waits for that thread to end.
 * A fresh GUID in the code or the user name picks out each test's own line, since the file keeps
 * lines from earlier runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DemoTree.Tests
{
    public class LogTests
    {
        /// <summary>
        /// Needs the log service stand-in running, with its log file in WS_CBD_LOG (run.sh does both).
        /// </summary>
        [Fact]
        public void SaveCBDLog_LeavesOneRecordWithTheActivityDetailAndUser()
        {
            string log = Environment.GetEnvironmentVariable("WS_CBD_LOG");
            Assert.False(string.IsNullOrEmpty(log), "WS_CBD_LOG names the stand-in's log file");
            string code = "CBD-" + Guid.NewGuid().ToString("N");
            GlobalAccess.FLNAME = "สมหญิง รักดี";
            GlobalAccess.POSITION = "แพทย์";
            GlobalAccess.DEPARTMENT = "ฉุกเฉิน";
            GlobalAccess.PLACE = "ห้องตรวจ 2";

            new GlobalAccess().saveCBDLog("Result", code);

            string[] records = new string[0];
            // Polls every 200 ms for up to 30 seconds in case the line is written after saveCBDLog
            // returns, and stops at the first read that finds the code.
            for (Stopwatch watch = Stopwatch.StartNew(); records.Length == 0 && watch.Elapsed.TotalSeconds < 30; Thread.Sleep(200))
            {
                records = File.Exists(log) ? File.ReadAllLines(log).Where(l => l.Contains(code)).ToArray() : records;
            }
            string record = Assert.Single(records);
            // Skip(1) drops the time; the rest follow the service's order: place, user, activity,
            // detail, department, position.
            Assert.Equal(new[] { "ห้องตรวจ 2", "สมหญิง รักดี", "Result", code, "ฉุกเฉิน", "แพทย์" }, record.Split('\t').Skip(1));
        }

        /// <summary>
        /// The logout button ends the message loop, so FormCBD runs it on a thread of its own, as
        /// the program's main thread does, and no quit reaches the tests' thread.
        /// </summary>
        [Fact]
        public void LogoutButton_LeavesOneLogoutRecordBeforeTheProgramEnds()
        {
            string log = Environment.GetEnvironmentVariable("WS_CBD_LOG");
            GlobalAccess.FLNAME = "ผู้ใช้ " + Guid.NewGuid().ToString("N");
            GlobalAccess.POSITION = "พยาบาล";
            GlobalAccess.DEPARTMENT = "ผู้ป่วยนอก";
            GlobalAccess.PLACE = "ห้องตรวจ 1";
            Thread program = new Thread(() =>
            {
                FormCBD form = new FormCBD();
                form.Shown += (s, e) => ((Button)form.Controls.Find("btnLogout", true)[0]).PerformClick();
                Application.Run(form);
            });
            // The form's message loop needs a single-threaded apartment.
            program.SetApartmentState(ApartmentState.STA);

            program.Start();
            Assert.True(program.Join(60000), "the logout ends the program's message loop");

            string record = Assert.Single(File.ReadAllLines(log), l => l.Contains(GlobalAccess.FLNAME));
            Assert.Equal(new[] { "ห้องตรวจ 1", GlobalAccess.FLNAME, "logout", "", "ผู้ป่วยนอก", "พยาบาล" }, record.Split('\t').Skip(1));
        }
    }
}
