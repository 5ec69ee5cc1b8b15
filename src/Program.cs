/*
 * Starts the bundled MySQL server and then the DOL server as hidden processes in the launcher's
 * own folder; if either launch throws, it prints that folder, pauses, and exits with code 1.
 */
using System;

namespace DolOneClic
{
    internal class Program
    {
        /// <summary>
        /// The main entry point for the application. Automatically starts mysql then DOL.
        /// </summary>
        public static void Main(string[] args)
        {
            // Element 0 is this program's own path, which is turned into the full path of its
            // containing folder.
            string DolPath = Environment.GetCommandLineArgs()[0];
            string trimedDolPath = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(DolPath)); // Trim off the path to the executible.
            try
            {
                System.Diagnostics.ProcessStartInfo PSInfo = new System.Diagnostics.ProcessStartInfo();
                PSInfo.CreateNoWindow = true;
                PSInfo.FileName = ".\\mysql\\bin\\mysqld.exe";
                PSInfo.Arguments = "--defaults-file=./mysql/dol.ini";
                PSInfo.WorkingDirectory = trimedDolPath;

                // Process.Start returns without waiting, so MySQL keeps running alongside the
                // launcher.
                System.Diagnostics.Process.Start(PSInfo);                
                
                // The same start info is reused, keeping the hidden window and working directory;
                // the arguments are cleared so the MySQL option is not passed to dolserver.exe.
                PSInfo.FileName = ".\\dolserver.exe";
                PSInfo.Arguments = "";
                System.Diagnostics.Process.Start(PSInfo);
            }
            catch (Exception)
            {
                // Prints the folder used as the working directory and keeps it visible for three
                // seconds.
                Console.WriteLine(trimedDolPath);
                System.Threading.Thread.Sleep(3000);
                Environment.ExitCode = 1;
            }
        }
    }
}
