// Stand-in for a label printer: listens on 127.0.0.1 and speaks the wire format written at the
// top of stubs/LabelPrint/LabelPrinter.cs. Each label job is saved to its own numbered file.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Printer
{
    public class StandInPrinter
    {
        // While the copies of the last job are being "printed", the status reports Printing.
        private const int MillisecondsPerCopy = 300;

        private readonly TcpListener listener;
        private readonly string outputDir;
        private readonly TextWriter log;
        private readonly int paperError;
        private readonly int ribbonEnd;
        private readonly int pause;
        private DateTime printingUntil = DateTime.MinValue;
        private int jobCount;

        // Port 0 takes a free port; Port then tells which.
        public StandInPrinter(int port, string outputDir, TextWriter log, bool paperError, bool ribbonEnd, bool pause)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            this.outputDir = outputDir;
            this.log = log;
            this.paperError = paperError ? 1 : 0;
            this.ribbonEnd = ribbonEnd ? 1 : 0;
            this.pause = pause ? 1 : 0;
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            Directory.CreateDirectory(outputDir);
            jobCount = Directory.GetFiles(outputDir, "job*.txt").Length;
            listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        // Serves one connection after another until Stop.
        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                using (client)
                {
                    try
                    {
                        Handle(client.GetStream());
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        private void Handle(NetworkStream stream)
        {
            StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.StartsWith("JOB "))
                {
                    int copies = int.Parse(Regex.Match(line, @"copies=(\d+)").Groups[1].Value);
                    StringBuilder job = new StringBuilder(line + "\n");
                    int objects = 0;
                    while ((line = reader.ReadLine()) != null)
                    {
                        job.Append(line + "\n");
                        if (line == "END")
                        {
                            break;
                        }
                        objects++;
                    }
                    jobCount++;
                    string name = "job" + jobCount.ToString("D4") + ".txt";
                    File.WriteAllText(Path.Combine(outputDir, name), job.ToString());
                    printingUntil = DateTime.Now.AddMilliseconds(copies * MillisecondsPerCopy);
                    log.WriteLine(name + ": " + copies + " copies, " + objects + " objects");
                }
                else if (line == "STATUS")
                {
                    int printing = DateTime.Now < printingUntil ? 1 : 0;
                    // Command interpreter, batch processing and waiting for peeling are always
                    // reported as 0 here, and paper error, ribbon end and pause stay as they were
                    // set at construction, whereas a real printer reports its current state.
                    byte[] reply = Encoding.UTF8.GetBytes("STATUS 0 " + paperError + " " + ribbonEnd + " 0 "
                                                          + printing + " " + pause + " 0\n");
                    stream.Write(reply, 0, reply.Length);
                }
                else if (line == "CLEAR")
                {
                    // CLEAR here only ends the simulated printing time; job files already written
                    // stay on disk, although the log line says the jobs were dropped.
                    printingUntil = DateTime.MinValue;
                    log.WriteLine("cleared: the held jobs were dropped");
                }
            }
        }
    }
}
