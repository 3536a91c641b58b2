/*
 * These tests start a StandInPrinter on a free loopback port with a fresh temporary job folder,
 * show a Form1, and press its buttons through reflection on its private fields while a timer
 * answers any dialog that opens. Each test then checks what the dialogs said and reads the job
 * files the printer saved to see which labels arrived. Every test calls Start itself with the
 * paper error flag it needs. TearDown disposes the form, stops the listener and deletes the
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using Printer;

namespace LabelDesigning.Tests
{
    // Drives Form1 as Program.Main creates it, printing to the stand-in printer on a free port.
    public class Form1Tests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private StandInPrinter printer;
        private StringWriter log;
        private string jobsDir;
        private Form1 form;
        private string address;

        private void Start(bool paperError)
        {
            jobsDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            log = new StringWriter();
            printer = new StandInPrinter(0, jobsDir, TextWriter.Synchronized(log), paperError, false, false);
            // The random, empty folder makes the printer's file count start at zero, so this
            // test's first job is saved as job0001.
            printer.Start();
            address = "127.0.0.1:" + printer.Port;
            form = new Form1();
            form.Show();
        }

        [TearDown]
        public void TearDown()
        {
            form.Dispose();
            printer.Stop();
            Directory.Delete(jobsDir, true);
        }

        // Chooses the I/F row, types the address, clicks the button and gives every dialog that
        // opens the answer; returns what the dialogs said.
        private List<string> Click(string button, int interfaceRow, string typedAddress, DialogResult answer)
        {
            ((ComboBox)typeof(Form1).GetField("comboBox1", Private).GetValue(form)).SelectedIndex = interfaceRow;
            ((TextBox)typeof(Form1).GetField("textBox1", Private).GetValue(form)).Text = typedAddress;
            List<string> dialogs = new List<string>();
            // PerformClick runs the handler on this thread, and a modal dialog it opens runs its
            // own message loop, which still dispatches this timer's ticks; that is how dialogs get
            // answered without a second thread.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    // A form other than Form1 whose DialogResult is still None is a dialog that
                    // has not been answered yet.
                    Form dialog = Application.OpenForms.Cast<Form>()
                        .FirstOrDefault(f => f != form && f.DialogResult == DialogResult.None);
                    if (dialog != null)
                    {
                        // Mono's message box keeps its text in this field.
                        FieldInfo text = dialog.GetType().GetField("msgbox_text", Private);
                        // Elsewhere the form's Text, its caption, is recorded instead.
                        dialogs.Add(text != null ? (string)text.GetValue(dialog) : dialog.Text);
                        // Setting DialogResult closes a modal dialog, so each dialog is recorded
                        // only once.
                        dialog.DialogResult = answer;
                    }
                };
                timer.Start();
                ((Button)typeof(Form1).GetField(button, Private).GetValue(form)).PerformClick();
            }
            return dialogs;
        }

        // The jobs the printer saved, oldest first, once there are at least the expected number.
        private string[] Jobs(int expected)
        {
            // WaitUntil gives up after about five seconds without failing, so a shortfall shows up
            // in the caller's count assertion. Jobs(0) returns at once and sees only what is
            // already on disk. Sorting by name gives print order because the numbers are padded to
            // four digits, so job0002 sorts before job0010.
            WaitUntil(() => Directory.GetFiles(jobsDir).Length >= expected);
            return Directory.GetFiles(jobsDir).OrderBy(f => f).Select(File.ReadAllText).ToArray();
        }

        private static void WaitUntil(Func<bool> done)
        {
            // done is checked before each 100 ms sleep, so a condition that already holds costs no
            // wait.
            for (int i = 0; i < 50 && !done(); i++)
            {
                Thread.Sleep(100);
            }
        }

        [Test]
        public void SinglePrintsTheShippingLabel()
        {
            Start(false);
            // An empty list means the click opened no dialog.
            CollectionAssert.IsEmpty(Click("button1", 0, address, DialogResult.OK));
            string[] jobs = Jobs(1);
            Assert.AreEqual(1, jobs.Length);
            // The header checks the settings and the object count. The Contains checks match whole
            // object lines, where the arguments are tab-separated and the MaxiCode's string array
            // is written as {a,b,c}.
            StringAssert.StartsWith("JOB unit=1 media=0 copies=1 objects=27\n", jobs[0]);
            StringAssert.Contains("\nDrawTextPtrFont\tSEATTLE WA 98104-2307\t1\t10\t1\t1\t1\t6\t60\t407\n", jobs[0]);
            StringAssert.Contains("\nDrawMaxiCode\t{98104,2307,840,001,1Z123X560120754868}\t1\t10\t298\n", jobs[0]);
        }

        [Test]
        public void MultiPrintsThreeSerialNumberedLabels()
        {
            Start(false);
            CollectionAssert.IsEmpty(Click("button2", 0, address, DialogResult.OK));
            string[] jobs = Jobs(3);
            Assert.AreEqual(3, jobs.Length);
            // Only the third label is expected to carry a different media handling value.
            int[] media = { 1, 1, 4 };
            for (int i = 0; i < 3; i++)
            {
                StringAssert.StartsWith("JOB unit=1 media=" + media[i] + " copies=1 objects=4\n", jobs[i]);
                // The expected serials are nine zeros followed by 0, 1 and 2.
                StringAssert.Contains("\nDrawTextPtrFont\tSerial No: 000000000" + i + "\t", jobs[i]);
                StringAssert.Contains("\nDrawBarCode\tSerial No: 000000000" + i + "\t", jobs[i]);
            }
        }

        [Test]
        public void StatusCheckPrintsTwoCopiesAndReportsSuccess()
        {
            Start(false);
            // "Success." must be the only dialog, and the job must ask for two copies.
            CollectionAssert.AreEqual(new[] { "Success." }, Click("button3", 0, address, DialogResult.OK));
            string[] jobs = Jobs(1);
            Assert.AreEqual(1, jobs.Length);
            StringAssert.StartsWith("JOB unit=1 media=0 copies=2 objects=10\n", jobs[0]);
        }

        [Test]
        public void ConnectFailuresShowTheCodeAndSendNothing()
        {
            Start(false);
            // NET with no address typed.
            List<string> dialogs = Click("button1", 0, "", DialogResult.OK);
            // COM with a name that is no serial port: the printer's TCP address.
            dialogs.AddRange(Click("button1", 2, address, DialogResult.OK));
            // Each failed attempt must show exactly one dialog.
            Assert.AreEqual(2, dialogs.Count);
            foreach (string dialog in dialogs)
            {
                // Any nonzero code is accepted, because the two failures need not give the same
                // one.
                StringAssert.IsMatch(@"^Connect Error : [1-9]\d*$", dialog);
            }
            CollectionAssert.IsEmpty(Jobs(0));
            // The form stays open after a failed connect.
            Assert.IsTrue(form.Visible);
        }

        [Test]
        public void PaperErrorOffersAResetAndPrintsNothing()
        {
            Start(true);
            // The first warning is answered No and the second Yes. The count of "cleared" lines
            // below shows that only the Yes answer sent CLEAR.
            List<string> dialogs = Click("button3", 0, address, DialogResult.No);
            dialogs.AddRange(Click("button3", 0, address, DialogResult.Yes));
            Assert.AreEqual(2, dialogs.Count);
            foreach (string dialog in dialogs)
            {
                StringAssert.StartsWith("The printer can not print.", dialog);
                // The message lists each problem on its own line ending in \r\n.
                StringAssert.Contains(" 1: Paper error\r\n", dialog);
            }
            // Connections are served in turn, so once the second one has cleared, the first is done.
            WaitUntil(() => log.ToString().Contains("cleared"));
            Assert.AreEqual(1, log.ToString().Split('\n').Count(line => line.StartsWith("cleared")));
            CollectionAssert.IsEmpty(Jobs(0));
        }
    }
}
