// Stand-in for the label printer maker's SDK: sends label jobs and status requests to a printer
// over TCP (NET) or a serial port (Bluetooth, COM).
//
// Wire format, plain UTF-8 text, each line ending in "\n":
//   Label job:      JOB unit=<unit> media=<media handling> copies=<copies> objects=<n>
//                   n object lines: the drawing call's name and then each of its arguments in
//                   order, separated by tabs; a string[] argument is written as {a,b,c}
//                   END
//   Status request: STATUS
//   Status reply:   STATUS <c> <p> <r> <b> <pr> <pa> <w>
//                   seven flags, each 0 or 1: command interpreter in action, paper error,
//                   ribbon end, batch processing, printing, pause, waiting for peeling
//   Clear request:  CLEAR   (the printer drops the jobs it holds; no reply)
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;

namespace com.citizen.sdk.LabelPrint
{
    public class LabelPrinter
    {
        // Result codes: 0 is success.
        private const int ErrParameter = 1;     // empty address or unknown interface
        private const int ErrConnect = 2;       // host or port could not be opened
        private const int ErrNotConnected = 3;
        private const int ErrWrite = 4;
        private const int ErrStatus = 5;        // no status reply, or a malformed one

        private const int ConnectTimeout = 5000;
        private const int ReadTimeout = 3000;

        private TcpClient tcp;
        private SerialPort serial;
        private Stream stream;

        private int baudRate = 9600;
        private int parity;
        private int handshake;
        private int measurementUnit;
        private int mediaHandling;
        private int[] status = new int[7];

        // Used for COM only; 0 is Parity.None and Handshake.None.
        public void SetCommProperties(int baudRate, int parity, int handshake)
        {
            this.baudRate = baudRate;
            this.parity = parity;
            this.handshake = handshake;
        }

        // interfaceNo: 0 = NET (address is host or host:port, port 9100 by default),
        // 1 = Bluetooth and 4 = COM (address names the serial port).
        public int Connect(int interfaceNo, string address)
        {
            if (string.IsNullOrEmpty(address) || (interfaceNo != 0 && interfaceNo != 1 && interfaceNo != 4))
            {
                return ErrParameter;
            }
            try
            {
                if (interfaceNo == 0)
                {
                    string host = address;
                    int port = 9100;
                    int colon = address.LastIndexOf(':');
                    if (colon >= 0)
                    {
                        host = address.Substring(0, colon);
                        port = int.Parse(address.Substring(colon + 1));
                    }
                    tcp = new TcpClient();
                    if (!tcp.ConnectAsync(host, port).Wait(ConnectTimeout))
                    {
                        throw new TimeoutException();
                    }
                    stream = tcp.GetStream();
                }
                else
                {
                    serial = new SerialPort(address);
                    if (interfaceNo == 4)
                    {
                        serial.BaudRate = baudRate;
                        serial.Parity = (Parity)parity;
                        serial.Handshake = (Handshake)handshake;
                    }
                    serial.Open();
                    stream = serial.BaseStream;
                }
            }
            catch (Exception)
            {
                Disconnect();
                return ErrConnect;
            }
            return 0;
        }

        public void SetMeasurementUnit(int unit)
        {
            measurementUnit = unit;
        }

        public void SetMediaHandling(int mode)
        {
            mediaHandling = mode;
        }

        public int Print(LabelDesign design, int copies)
        {
            StringBuilder job = new StringBuilder();
            job.Append("JOB unit=" + measurementUnit + " media=" + mediaHandling + " copies=" + copies
                       + " objects=" + design.Objects.Count + "\n");
            foreach (object[] obj in design.Objects)
            {
                for (int i = 0; i < obj.Length; i++)
                {
                    string[] list = obj[i] as string[];
                    job.Append(i == 0 ? "" : "\t").Append(list != null ? "{" + string.Join(",", list) + "}" : obj[i].ToString());
                }
                job.Append("\n");
            }
            job.Append("END\n");
            return Send(job.ToString());
        }

        public int PrinterCheck()
        {
            int ret = Send("STATUS\n");
            if (ret != 0)
            {
                return ret;
            }
            StringBuilder reply = new StringBuilder();
            try
            {
                stream.ReadTimeout = ReadTimeout;
                int b;
                while ((b = stream.ReadByte()) != '\n')
                {
                    if (b < 0)
                    {
                        return ErrStatus;
                    }
                    reply.Append((char)b);
                }
            }
            catch (Exception)
            {
                return ErrStatus;
            }
            string[] fields = reply.ToString().Split(' ');
            if (fields.Length != 8 || fields[0] != "STATUS")
            {
                return ErrStatus;
            }
            int[] flags = new int[7];
            for (int i = 0; i < flags.Length; i++)
            {
                if (fields[i + 1] != "0" && fields[i + 1] != "1")
                {
                    return ErrStatus;
                }
                flags[i] = fields[i + 1] == "1" ? 1 : 0;
            }
            status = flags;
            return 0;
        }

        public int GetCommandInterpreterInAction() { return status[0]; }
        public int GetPaperError() { return status[1]; }
        public int GetRibbonEnd() { return status[2]; }
        public int GetBatchProcessing() { return status[3]; }
        public int GetPrinting() { return status[4]; }
        public int GetPause() { return status[5]; }
        public int GetWaitingForPeeling() { return status[6]; }

        public void ClearOutput()
        {
            Send("CLEAR\n");
        }

        public void Disconnect()
        {
            // Closing the client or the port closes its stream too.
            if (tcp != null)
            {
                tcp.Close();
            }
            if (serial != null)
            {
                serial.Close();
            }
            stream = null;
            tcp = null;
            serial = null;
        }

        private int Send(string text)
        {
            if (stream == null)
            {
                return ErrNotConnected;
            }
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush();
            }
            catch (Exception)
            {
                return ErrWrite;
            }
            return 0;
        }
    }
}
