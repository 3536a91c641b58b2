using System;
using System.Drawing;
using System.Windows.Forms;
using com.citizen.sdk.LabelPrint;
using System.Data;

namespace LabelDesigning
{
    /// <summary>
    /// Form1 の概要の説明です。
    /// </summary>
    public class Form1 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private Button button1;
        private TextBox textBox1;
        private Label label2;
        private Label label1;
        private ComboBox comboBox1;
        private Button button2;
        private Button button3;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // エラー代理情報
        enum eErrorKind
        {
            eErrConnect = 1,        // 通信エラー
            eErrPrinterCheck = 2,   // プリンタチェックエラー
            eErrPrint = 3,          // 印刷リクエストエラー
            eErrPrinterStatus = 4,  // プリンタステータスエラー
        }

        public Form1()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // Each row's Value is the interface number handed straight to Connect, so NET is 0,
            // Bluetooth is 1 and COM is 4, and 4 is also the value the click handlers test for
            // serial setup.
            DataTable dt = new DataTable("ComboBox");
            dt.Columns.Add("Display", typeof(System.String));
            dt.Columns.Add("Value", typeof(System.Int32));
            dt.Rows.Add("NET", 0);
            dt.Rows.Add("Bluetooth", 1);
            dt.Rows.Add("COM", 4);
            this.comboBox1.DataSource = dt;
            this.comboBox1.DisplayMember = "Display";
            this.comboBox1.ValueMember = "Value";
            // Selecting the first row means SelectedValue holds an Int32 before any click, which
            // the (int) casts in the handlers need.
            comboBox1.SelectedIndex = 0;
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposing is true only when called through Dispose, and only then are the designer
            // components released.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(20, 135);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(203, 20);
            this.button1.TabIndex = 2;
            this.button1.Text = "Label Print (Single)";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(20, 87);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(203, 21);
            this.textBox1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.Text = "Address";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 12);
            this.label1.Text = "I/F";
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(20, 35);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(100, 22);
            this.comboBox1.TabIndex = 0;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(20, 170);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(203, 20);
            this.button2.TabIndex = 5;
            this.button2.Text = "Label Print (Multi)";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(20, 205);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(203, 20);
            this.button3.TabIndex = 6;
            this.button3.Text = "Label Print + Status Check";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Menu = this.mainMenu1;
            this.Name = "Form1";
            this.Text = "Northwind Label sample";
            this.ResumeLayout(false);
        }
        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
            int retVal = 0;
            // SelectedValue is the boxed Int32 from the Value column, so this cast unboxes it
            // directly.
            int interfaceNo = (int)comboBox1.SelectedValue;
            string address = textBox1.Text;
            LabelPrinter printer = new LabelPrinter();

            // Set communication properties to COM port.
            if (4 == interfaceNo)
            {
                // Serial parameters are set only for COM and before Connect, so the port opens at
                // 9600 with these settings.
                printer.SetCommProperties(9600, 0, 0);
            }

            // Connect
            retVal = printer.Connect(interfaceNo, address);
            // Any nonzero code means no connection was made, so nothing else is sent and
            // Disconnect is not called.
            if (retVal != 0) 
            {
                MessageBox.Show("Connect Error : " + retVal.ToString());
                return;
            }

            // Set inch measurement unit
            printer.SetMeasurementUnit(1);

            // Design label
            LabelDesign design = new LabelDesign();
            // The coordinates in Pattern1 are in the unit chosen just above, so changing
            // SetMeasurementUnit changes where everything lands.
            DesignLabel_Pattern1(design);

            // Print
            retVal = printer.Print(design, 1);

            // Disconnect
            printer.Disconnect();

            // Disconnect runs before this check, so the connection is released whether or not
            // printing succeeded.
            if (retVal != 0)
            {
                MessageBox.Show("Print Error : " + retVal.ToString());
                return;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Labels carry serials 0 to printCount - 1, so with 3 they read 0000000000, 0000000001
            // and 0000000002.
            int printCount = 3;
            int serialNo = 0;
            int retVal = 0;
            int interfaceNo = (int)comboBox1.SelectedValue;
            string address = textBox1.Text;
            LabelPrinter printer = new LabelPrinter();

            // Set communication properties to COM port.
            if (4 == interfaceNo)
            {
                printer.SetCommProperties(9600, 0, 0);
            }

            // Connect
            retVal = printer.Connect(interfaceNo, address);
            if (retVal != 0)
            {
                MessageBox.Show("Connect Error : " + retVal.ToString());
                return;
            }

            // Set inch measurement unit
            printer.SetMeasurementUnit(1);

            for (int i = 1; i <= printCount; i++)
            {
                // Design label
                LabelDesign design = new LabelDesign();
                // A new design is built each pass because every label carries a different serial
                // number.
                DesignLabel_Pattern2(design, serialNo);

                // Set media handling
                if (i < printCount)
                {
                    // Every label except the last uses handling mode 1, and only the final one
                    // gets mode 4, so the job end is tied to the last label.
                    printer.SetMediaHandling(1);
                }
                else
                {   // End of user operation range
                    printer.SetMediaHandling(4);
                }

                // Print
                retVal = printer.Print(design, 1); // Number of copies 1
                if (retVal != 0)
                {
                    break;
                }

                // The increment comes after printing, so the first label carries serial 0.
                serialNo++;
            }   // ※If print halts in the middle, the rest is not sent and the error is shown below.

            // Disconnect
            printer.Disconnect();

            if (retVal != 0)
            {
                MessageBox.Show("Print Error : " + retVal.ToString());
                return;
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            string statusMsg = "";            // error message
            int printerError = 0;             // printer error

            int retVal = 0;
            int interfaceNo = (int)comboBox1.SelectedValue;
            string address = textBox1.Text;
            LabelPrinter printer = new LabelPrinter();

            // Set communication properties to COM port.
            if (4 == interfaceNo)
            {
                printer.SetCommProperties(9600, 0, 0);
            }

            // Connect
            retVal = printer.Connect(interfaceNo, address);

            // A failed connect returns without Disconnect, since no connection exists.
            if (retVal != 0)
            {
                MessageBox.Show("Connect Error : " + retVal.ToString());
                return;
            }

            // Check printer status
            retVal = printer.PrinterCheck();
            // PrinterCheck refreshes the status that the Get calls read, so it runs before
            // CheckPrinterStatus.
            if (retVal != 0)
            {
                // Printer check error
                PrinterErrorProc(printer, eErrorKind.eErrPrinterCheck, retVal, null);

                // Disconnect
                printer.Disconnect();
                return;
            }

            // Check printer status
            statusMsg = "";
            // Status is checked before printing so a printer that is busy, paused, or out of paper
            // or ribbon is reported instead of being sent a job.
            CheckPrinterStatus(printer, out printerError, out statusMsg);
            if (printerError != 0)
            {
                // Printer status error
                PrinterErrorProc(printer, eErrorKind.eErrPrinterStatus, 0, statusMsg);

                // Disconnect
                printer.Disconnect();

                return;
            }

            // Set inch measurement unit
            printer.SetMeasurementUnit(1);

            // Design label
            LabelDesign design = new LabelDesign();
            DesignLabel_Pattern3(design);

            // Print
            retVal = printer.Print(design, 2);    // Number of copies 2
            if (retVal != 0)
            {
                MessageBox.Show("Print Error : " + retVal.ToString());
                printer.Disconnect();
                return;
            }

            // Wait a moment.
            System.Threading.Thread.Sleep(500);

            // Check printer status
            while (true)
            {
                // The status is refreshed on every pass, and a failed check leaves the loop
                // through the error path.
                retVal = printer.PrinterCheck();
                if (retVal != 0)
                {
                    // Printer check error
                    PrinterErrorProc(printer, eErrorKind.eErrPrinterCheck, retVal, null);

                    // Disconnect
                    printer.Disconnect();
                    return;
                }

                // The loop ends only when the printer reports neither printing nor batch
                // processing, which means the job has been fully handled.
                if (printer.GetPrinting() == 0 && printer.GetBatchProcessing() == 0)
                {
                    break;
                }

                continue;
            }

            statusMsg = "";
            // The final check runs after the busy flags have cleared, because those flags also
            // count toward printerError.
            CheckPrinterStatus(printer, out printerError, out statusMsg);
            if (printerError != 0)
            {
                // Printer status error
                PrinterErrorProc(printer, eErrorKind.eErrPrinterStatus, 0, statusMsg);
            }
            else
            {
                MessageBox.Show("Success.", "Print Result");
            }

            // Disconnect
            printer.Disconnect();

            return;
        }

        /// <summary>
        /// Lays out a parcel shipping label with rotated text, divider lines, a MaxiCode and two
        /// barcodes.
        /// </summary>
        private void DesignLabel_Pattern1(LabelDesign design)
        {
            // Set the value in inch units because at this time doing ＤrawTextXXX will print the error content by inch unit. (Metric 1 mm = about 0.03937 inches 450 = 0.039370 x 450 mm)
            // You can print the error content in dot unit (full point shading) by doing ＤrawTextPtrXXX. For the relation of (1 mm = 8 dot, 1 dot = 0.125 mm)
            // See the sample and reference manual for the difference of DrawTextXXX and DrawTextPtrXX.

            // なお、耐溶剤の場合はMaxiCode印字が重すぎるため２分割印字をおすすめします。
            //    Please note, in case of solvent resistant ribbon, we recommend dividing the printing into two as MaxiCode printing will be overloaded.

            mediumFont(design, "12 LBS     1 OF 2", 230, 560);
            smallFont(design, "NORTHWIND LABEL CO", 10, 565);
            smallFont(design, "1234567890", 10, 555);
            smallFont(design, "STE 100", 10, 545);
            smallFont(design, "100 EXAMPLE WAY", 10, 535);
            smallFont(design, "SPRINGFIELD  CA 90000", 10, 525);
            mediumBoldFont(design, "SHIP", 15, 500);
            mediumBoldFont(design, "TO:", 19, 472);
            mediumFont(design, "JANE Q DOE", 60, 500);
            mediumFont(design, "9876543210", 60, 482);
            mediumFont(design, "HARBOR TOWER", 60, 464);
            mediumFont(design, "STE 220", 60, 446);
            mediumFont(design, "506 2ND AVE", 60, 428);
            mediumBoldFont(design, "SEATTLE WA 98104-2307", 60, 407);
            design.DrawLine(0, 405, 450, 405, 1);
            design.DrawLine(122, 404, 122, 290, 1);
            design.DrawLine(0, 284, 450, 284, 10);
            // These five values are passed in order as the MaxiCode data.
            string[] parameters = { "98104", "2307", "840", "001", "1Z123X560120754868" };
            design.DrawMaxiCode(parameters, 1, 10, 298);
            // The barcode data, shown with a "(420)" prefix just below, holds the same postal
            // code.
            design.DrawBarCode("&D420981042307", 
                               104, 1, 6, 3, 50, 180, 320, 0);
            mediumFont(design, "(420) 98104-2307", 200, 295);
            smallFont(design, "(420) SHIP TO POSTAL CODE", 140, 385);
            design.DrawTextPCFont("UPS NEXT DAY AIR", "Arial", 1, 100, 100,
                                  20,
                                  8, 10, 245);
            mediumSmallFont(design, "TRACKING #: 1Z 123 X56 01 2075 4868", 10, 230);
            design.DrawTextPCFont("1", "Arial", 1, 100, 100,
                                  48,
                                  8, 310, 215);
            design.DrawLine(0, 225, 450, 225, 1);
            design.DrawBarCode("1Z123X560120754868", // Bar code designation
                               104, 1, 6, 3, 100, 30, 105, 0);
            // The thick lines at 284 and 84 frame the tracking section, and their last argument is
            // 10 where the thin lines use 1.
            design.DrawLine(0, 84, 450, 84, 10);
        }

        // Hoow to designate the content of the text is barcode until the usage such as ... to the frame
        // { Add the bar code } section to "comma". Use "American Codes" for bar code for JIS X 0501 standard bar code + serial number here.
        private void DesignLabel_Pattern2(LabelDesign design, int serialNo)
        {
            // Set the value in dot units, which is the standard for work on a 203dpi printer.
            design.DrawTextPtrFont("Product Name: A1B23CD456",  // PrintData (Barcode : JAN)
                                            0,    // 0：not rotated、1：90°to the left　2：180°to the left　3：270°to the left
                                            9,    // 9：normal、10：expanded(width expanded 1.5 times）
                                            1,    // 1：normal、2：horizontal expanded(height expanded 2 times)、3：vertical expanded(roght pattern expanded 2 times)
                                            1,    // 1：not painted、2：painted
                                            1,    // 1：not inverted、2：inverted
                                            6,    // Above－2：1pt、3：1.5pt、4：2pt、5：3pt、6：3.5pt、7：4.5pt、8：6pt、9：8pt
                                            10,   // X coordinates designation
                                            215); // Y coordinates designation
            design.DrawBarCode("A1B23CD456",
                                        104, 1, 6, 3, 60, 10, 10, 0);
            string str = "Serial No: ";
            // D10 pads with zeros to ten digits, so serialNo 7 becomes "Serial No: 0000000007".
            str += serialNo.ToString("D10");
            design.DrawTextPtrFont(str, 0, 9, 1, 1, 1, 6, 10, 75);
            // The barcode encodes the whole string, including the "Serial No: " prefix.
            design.DrawBarCode(str, 104, 1, 6, 3, 60, 10, 150, 0);
        }

        // Hoow to designate the contents of a Vertical Postal Label. (Highlighting of order No. and based on Drawing Direction)
        // For Vertical postal label please refer the command reference manual we offer ※As the Vertical postal label illistrated it is the exsample replacing the Pattern1 frame.
        // The width of the frame is 150 and must be defined to above. (Because if the range expanded the supposition of the rest is the supposition of the cut position.)
        // The way of reading is,
        // PrintDirection  0→9 1→10 2→1 3→2 (PC→PTR, DIRECTION←0,1,2,3 )
        private void DesignLabel_Pattern3(LabelDesign design)
        {
            // Set the value in dot units, which is the standard for work on a 203dpi printer.
            design.DrawTextPtrFont("Order No:", // Message
                                            0, 9, 2, 1, 1,  // Not rotated, normal, height expanded, not painted, not inverted
                                            6, // Type of letter
                                            360, 280);  // Y coordinate is matching the center of gravity, X coordinate is up 8dot Left horizontal statement

            // Each caption is 40 dots lower in X than the one before it and shares Y 280, so the
            // rows stack along X.
            design.DrawTextPtrFont("Date:", 0, 9, 2, 1, 1, 6, 320, 280);
            design.DrawTextPtrFont("To:", 0, 9, 2, 1, 1, 6, 280, 280);
            design.DrawTextPtrFont("From:", 0, 9, 2, 1, 1, 6, 240, 280);
            design.DrawRect(230, 5, 155, 280, 1);   // 150 which defines the range of gravity is the supposition of the cut range.

            // The second block repeats the first, shifted 220 dots lower in X, so its captions run
            // 140 down to 20.
            design.DrawTextPtrFont("Order No:", 0, 9, 2, 1, 1, 6, 140, 280);
            design.DrawTextPtrFont("Date:", 0, 9, 2, 1, 1, 6, 100, 280);
            design.DrawTextPtrFont("To:", 0, 9, 2, 1, 1, 6, 60, 280);
            design.DrawTextPtrFont("From:", 0, 9, 2, 1, 1, 6, 20, 280);
            design.DrawRect(10, 5, 155, 280, 1);
        }

        /// <summary>
        /// These four helpers all draw text rotated with code 1 and differ only in size code and
        /// width. Small uses 3, medium-small 4, medium 5, and medium-bold uses 6 with width code
        /// 10.
        /// </summary>
        private void smallFont(LabelDesign design, string data, int x, int y)
        {
            design.DrawTextPtrFont(data,                       // PrintData (Barcode : JAN)
                                                 1,                          // 0：not rotated、1：90°to the left　2：180°to the left　3：270°to the left
                                                 9,                          // 9：normal、10：expanded(width expanded 1.5 times）
                                                 1,                          // 1：normal、2：horizontal expanded(height expanded 2 times)、3：vertical expanded(roght pattern expanded 2 times)
                                                 1,                          // 1：not painted、2：painted
                                                 1,                          // 1：not inverted、2：inverted
                                                 3,                          // Above－2：1pt、3：1.5pt、4：2pt、5：3pt、6：3.5pt、7：4.5pt、8：6pt、9：8pt
                                                 x, // X coordinate designation
                                                 y); // Y coordinate designation
        }

        private void mediumSmallFont(LabelDesign design, string data, int x, int y)
        {
            design.DrawTextPtrFont(data,                       // PrintData (Barcode : JAN)
                                                 1,                          // 0：not rotated、1：90°to the left　2：180°to the left　3：270°to the left
                                                 9,                          // 9：normal、10：expanded(width expanded 1.5 times）
                                                 1,                          // 1：normal、2：horizontal expanded(height expanded 2 times)、3：vertical expanded(roght pattern expanded 2 times)
                                                 1,                          // 1：not painted、2：painted
                                                 1,                          // 1：not inverted、2：inverted
                                                 4,                          // Above－2：1pt、3：1.5pt、4：2pt、5：3pt、6：3.5pt、7：4.5pt、8：6pt、9：8pt
                                                 x, // X coordinate designation
                                                 y); // Y coordinate designation
        }

        private void mediumFont(LabelDesign design, string data, int x, int y)
        {
            design.DrawTextPtrFont(data,                       // Print data (Barcode : JAN)
                                                 1,                          // 0：not rotated、1：90°to the left　2：180°to the left　3：270°to the left
                                                 9,                          // 9：normal、10：expanded(width expanded 1.5 times）
                                                 1,                          // 1：normal、2：horizontal expanded(height expanded 2 times)、3：vertical expanded(roght pattern expanded 2 times)
                                                 1,                          // 1：not painted、2：painted
                                                 1,                          // 1：not inverted、2：inverted
                                                 5,                          // Above－2：1pt、3：1.5pt、4：2pt、5：3pt、6：3.5pt、7：4.5pt、8：6pt、9：8pt
                                                 x, // X coordinate designation
                                                 y); // Y coordinate designation
        }

        private void mediumBoldFont(LabelDesign design, string data, int x, int y)
        {
            design.DrawTextPtrFont(data,                       // Print data (Barcode : JAN)
                                                 1,                          // 0：not rotated、1：90°to the left　2：180°to the left　3：270°to the left
                                                 10,                         // 9：normal、10：expanded(width expanded 1.5 times）
                                                 1,                          // 1：normal、2：horizontal expanded(height expanded 2 times)、3：vertical expanded(roght pattern expanded 2 times)
                                                 1,                          // 1：not painted、2：painted
                                                 1,                          // 1：not inverted、2：inverted
                                                 6,                          // Above－2：1pt、3：1.5pt、4：2pt、5：3pt、6：3.5pt、7：4.5pt、8：6pt、9：8pt
                                                 x, // X coordinate designation
                                                 y); // Y coordinate designation
        }

        // Check printer status
        private void CheckPrinterStatus(LabelPrinter printer, out int error, out string message)
        {
            // error is the sum of every flag read below, so it is nonzero if any single flag is
            // set. Printing and batch processing count too, so the result is zero only when the
            // printer is idle.
            int status = 0;
            error = 0;
            message = "";

            // message lists every flag with its value, not only the set ones, so the dialog shows
            // the full state.
            message += "Printer Status\r\n";

            // Get a command interpreter action
            status = printer.GetCommandInterpreterInAction();
            message += " " + status + ": Command interpreter in action\r\n";
            error += status;

            // Get paper error
            status = printer.GetPaperError();
            message += " " + status + ": Paper error\r\n";
            error += status;

            // Get ribbon end status
            status = printer.GetRibbonEnd();
            message += " " + status + ": Ribbon end\r\n";
            error += status;

            // Get batch processing
            status = printer.GetBatchProcessing();
            message += " " + status + ": Batch processing\r\n";
            error += status;

            // Get printing
            status = printer.GetPrinting();
            message += " " + status + ": Printing\r\n";
            error += status;

            // Get pause
            status = printer.GetPause();
            message += " " + status + ": Pause\r\n";
            error += status;

            // Wating for peeling
            status = printer.GetWaitingForPeeling();
            message += " " + status + ": Waiting for peeling\r\n";
            error += status;
        }

        // Printer error procedure
        private void PrinterErrorProc(LabelPrinter printer, eErrorKind eError, int iErrCode, string sMsg)
        {
            // Only the status-error case offers a reset. The other kinds just show their code.
            string str = "";
            DialogResult ret;

            if (eError == eErrorKind.eErrConnect)
            {
                // Connection error
                MessageBox.Show("Connect failure: " + iErrCode.ToString(), "Error");
            }
            else if (eError == eErrorKind.eErrPrinterCheck)
            {
                // Printer check error
                MessageBox.Show("PrinterCheck failure: " + iErrCode.ToString(), "Error");
            }
            else if (eError == eErrorKind.eErrPrint)
            {
                // Print error
                MessageBox.Show("Print failure: " + iErrCode.ToString(), "Error");
            }
            else if (eError == eErrorKind.eErrPrinterStatus)
            {
                // Printer status error
                str = "The printer can not print.\r\nSelect 'Yes' to reset the printer, or 'No' if you want to restore it manually.\r\n*Clear print buffer is select 'Yes'. \r\n\r\n"
                    + sMsg;
                // Yes is the default button, so pressing Enter clears the printer output.
                ret = MessageBox.Show(str, "Printer Error", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                if (ret == DialogResult.Yes)
                {
                    // ClearOutput runs only when the user agrees. With No the printer is left as
                    // it is for manual recovery.
                    printer.ClearOutput();
                }
            }
        }
    }
}
