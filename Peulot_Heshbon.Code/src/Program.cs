/*
 * Runs the command named by the first argument: it writes a Word file, or passes the upload,
 * download and delete verbs to ServerIO and prints what ServerIO returns. Main also logs the run
 * through LoginDates. It does the logging in a finally block, so the run is logged even when Run
 * returns the usage code or throws.
 */
using System;
using System.IO;

namespace Peulot_Heshbon.Code
{
    static class Program
    {
        public static int Main(string[] args)
        {
            // This is checked before Run and before the folder is created, so only a missing log
            // file marks the run as a first run.
            bool firstRun = !File.Exists(LoginDates.TheFile);
            Directory.CreateDirectory(Path.GetDirectoryName(LoginDates.TheFile));
            try
            {
                return Run(args);
            }
            finally
            {
                if (firstRun)
                {
                    LoginDates.FirstRun(DateTime.Now);
                }
                else
                {
                    LoginDates.AddLogin(DateTime.Now);
                }
            }
        }

        static int Run(string[] args)
        {
            // With no arguments the verb becomes the empty string, which matches no case. Each
            // case also needs its exact argument count, so "word" with no file name falls to the
            // usage line and returns 2.
            switch (args.Length > 0 ? args[0] : "")
            {
                case "word" when args.Length == 2:
                    CreateWordFile.Create(args[1]);
                    return 0;
                case "upload" when args.Length == 3:
                    Console.WriteLine(ServerIO.UploadFile(args[1], args[2]));
                    return 0;
                case "download" when args.Length == 3:
                    Console.WriteLine(ServerIO.DownloadFile(args[1], args[2]));
                    return 0;
                case "delete" when args.Length == 2:
                    Console.WriteLine(ServerIO.DeleteFile(new Uri(args[1])));
                    return 0;
                default:
                    Console.WriteLine("usage: PeulotHeshbon word FILE | upload FILE URI | download URI FILE | delete URI");
                    return 2;
            }
        }
    }
}
