/*
 * Fills a Properties record from the four arguments and writes it with Properties.WriteFile, then
 * prints whether the write worked. Only when it worked does it read the file back and print each
 * field. All three flags are set true.
 */
namespace Evbetec.Register.Example
{
	using System;
	using System.IO;
	
	/*
	 * Saves a computer's registration to FILE and prints what is read back
	 * Usage: FILE COMPUTERTYPE LAST_FIRST USER_PASS
	 */
	static class Program {
		static void Main(string[] args) {
			Properties p = new Properties();
			p.creationDateTime = DateTime.Now;
			// GetFullPath comes first, so a bare file name still gives its folder and not an empty
			// directory name.
			p.FolderForData = Path.GetDirectoryName(Path.GetFullPath(args[0]));
			p.computerType = ComputerTypeMethods.Convert(args[1]);
			p.DesktopShortcut = p.UserMenuShortcut = p.RememberName = true;
			p.name = PersonName.Parse(args[2]);
			p.AplicationLogin = Login.Parse(args[3]);
			bool written = Properties.WriteFile(args[0], p);
			Console.WriteLine(written);
			if(!written) return;
			Properties r = Properties.ReadFile(args[0]);
			Console.WriteLine("creationDateTime: " + r.creationDateTime);
			Console.WriteLine("FolderForData: " + r.FolderForData);
			Console.WriteLine("computerType: " + ComputerTypeMethods.Convert(r.computerType));
			Console.WriteLine("DesktopShortcut: " + r.DesktopShortcut);
			Console.WriteLine("UserMenuShortcut: " + r.UserMenuShortcut);
			Console.WriteLine("RememberName: " + r.RememberName);
			Console.WriteLine("name: " + r.name.ToString());
			Console.WriteLine("AplicationLogin: " + r.AplicationLogin.ToString());
		}
	}
}
