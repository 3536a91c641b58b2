// Stand-in for a label printer: starts StandInPrinter from the command line.
using System;
using System.IO;
using System.Threading;

namespace Printer
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = 9100;
            string output = "jobs";
            bool paperError = false, ribbonEnd = false, pause = false;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port":
                        port = int.Parse(args[++i]);
                        break;
                    case "--out":
                        output = args[++i];
                        break;
                    case "--paper-error":
                        paperError = true;
                        break;
                    case "--ribbon-end":
                        ribbonEnd = true;
                        break;
                    case "--pause":
                        pause = true;
                        break;
                    default:
                        Console.Error.WriteLine("usage: Printer.exe [--port N] [--out DIR] [--paper-error] [--ribbon-end] [--pause]");
                        return;
                }
            }
            StandInPrinter printer = new StandInPrinter(port, output, Console.Out, paperError, ribbonEnd, pause);
            printer.Start();
            Console.WriteLine("Listening on 127.0.0.1:" + printer.Port + ", jobs go to " + Path.GetFullPath(output));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
