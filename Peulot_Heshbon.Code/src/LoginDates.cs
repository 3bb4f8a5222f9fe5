/*
 * Appends fixed-size 13-byte binary records to a file under the user's local application data
 * folder, one record per call. Each record holds the run time captured when the class is first
 * used, a caller-supplied close time and a flag that only FirstRun sets. FirstRun and AddLogin
 * differ only in that flag.
 */
using System;
using System.IO;

namespace Peulot_Heshbon.Code
{
    static class LoginDates
    {
        /// <summary>
        /// FileMode.Append creates the file if it is absent, but the PeulotHeshbon folder must
        /// already exist or opening the stream throws.
        /// </summary>
        public static string TheFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "PeulotHeshbon", "login.avi");
        /// <summary>
        /// This is static and readonly, so every record written during one process carries the same
        /// start time.
        /// </summary>
        public static readonly DateTime runTime = DateTime.Now;

        public static void FirstRun(DateTime closeTime)
        {
            using (FileStream fs = new FileStream(TheFile, FileMode.Append, FileAccess.Write))
            {
                BinaryWriter bw = new BinaryWriter(fs);    
                Login l = new Login() { closeTime = closeTime, firstRun = true };
                l.WriteMark(bw);
                bw.Close();
                fs.Close();
            }
        }

        public static void AddLogin(DateTime closeTime)
        {
            using (FileStream fs = new FileStream(TheFile, FileMode.Append, FileAccess.Write))
            {
                BinaryWriter bw = new BinaryWriter(fs);
                Login l = new Login() { closeTime = closeTime};
                l.WriteMark(bw);
                bw.Close();
                fs.Close();
            }
        }

        public class Login
        {
            public DateTime closeTime;
            public bool firstRun;

            public Login()
            {
            }

            public void WriteMark(BinaryWriter bw)
            {
                // The year is reduced modulo 2012 before the byte cast, so 2013 is written as 1.
                // Month through second already fit in a byte.
                bw.Write((byte)(runTime.Year % 2012));
                bw.Write((byte)runTime.Month);
                bw.Write((byte)runTime.Day);
                bw.Write((byte)runTime.Hour);
                bw.Write((byte)runTime.Minute);
                bw.Write((byte)runTime.Second);

                bw.Write((byte)(closeTime.Year % 2012));
                bw.Write((byte)closeTime.Month);
                bw.Write((byte)closeTime.Day);
                bw.Write((byte)closeTime.Hour);
                bw.Write((byte)closeTime.Minute);
                bw.Write((byte)closeTime.Second);

                // BinaryWriter writes the bool as a single byte, which is the record's 13th byte.
                bw.Write(firstRun);
            }
        }
    }
}
