namespace Evbetec.Register
{
	using System;
	using System.IO;
	using System.Text;
	
	
	/*
	 * Enum type to store an information about computer type
	 */
	public enum ComputerType : int { Personal, School, Teachers }
	
	/*
	 * Class to hadle ComputerType
	 */
	public static class ComputerTypeMethods {
		public static ComputerType Convert(string a) {
			if(a == "Personal") return ComputerType.Personal;
			if(a == "School") return ComputerType.School;
			return ComputerType.Teachers;
		}
		public static string Convert(ComputerType a) {
			if(a == ComputerType.Personal) return "Personal";
			if(a == ComputerType.School) return "School";
			return "Teachers";
		}
	}
	
	
	
	/*
	 * Struct to store a name of the person
	 */
	public struct PersonName {
		public static readonly PersonName Empty = new PersonName("-", "-");
		string firstName;
		string lastName;
		public PersonName(string fn, string ln) {
			firstName = fn;
			lastName = ln;
		}
		public static PersonName Parse(string all) {
			PersonName tm = new PersonName();
			tm.lastName = all.Split('_')[0];
			tm.firstName = all.Split('_')[1];
			return tm;
		}
		public override string ToString() {
			return lastName +'_'+ firstName;
		}
		public string FirstName {
			get { return firstName; }
			set { firstName = value; }
		}
		public string LastName {
			get { return lastName; }
			set { lastName = value; }
		}
	}
	
	/*
	 * Struct to store a login and password of registered user
	 */
	public struct Login {
		public static readonly Login Empty = new Login("-","-");
		string username;
		string password;
		public Login(string username, string password) {
			this.password = password;
			this.username = username;
		}
		public static Login Parse(string str) {
			Login lg = new Login();
			lg.username = str.Split('_')[0];
			lg.password = str.Split('_')[1];
			return lg;
		}
		public override string ToString() {
			return username+'_'+password;
		}
		public string Username {
			get { return username; }
			set { username = value; }
		}
		public string Password {
			get { return password; }
			set { password = value; }
		}
	}
	
	/*
	 * Class to store and handle the computer properties
	 */
	public class Properties {
		public DateTime creationDateTime;
		public string FolderForData;
		public ComputerType computerType;
		public bool DesktopShortcut;
		public bool UserMenuShortcut;
		public bool RememberName;
		public PersonName name;
		public Login AplicationLogin;
		
		/*
		 * Creates a new object to store a pc information
		 */
		public Properties() {
			
		}
		/*
		 * Reads and returns an object from file
		 * 
		 * @param path Path to the file
		 * 
		 * @returns Properties object read from the file
		 */
		public static Properties ReadFile(string path) {
			Properties p = new Properties();
			using FileStream fs = new FileStream(path,FileMode.Open,FileAccess.Read);
			using BinaryReader br = new BinaryReader(fs,Encoding.UTF8);
			p.creationDateTime = new DateTime(br.ReadInt32(),br.ReadInt32(),br.ReadInt32(),br.ReadInt32(),br.ReadInt32(),br.ReadInt32());
			p.FolderForData=br.ReadString();
			p.computerType=ComputerTypeMethods.Convert(br.ReadString());
			p.DesktopShortcut=br.ReadBoolean();
			p.UserMenuShortcut=br.ReadBoolean();
			p.RememberName=br.ReadBoolean();
			p.name = new PersonName(br.ReadString(),br.ReadString());
			p.AplicationLogin=new Login(br.ReadString(),br.ReadString());
			br.Close();
			fs.Close();
			return p;
		}
		/*
		 * Writes an object into a file
		 * 
		 * @param path File to write into. The data is appended if the file already exists
		 * @param p Properties object to write into file.
		 * 
		 * @returns true if the object was written, false on error
		 */
		public static bool WriteFile(string path, Properties p) {
			try {
				using FileStream fs = new FileStream(path,FileMode.Append,FileAccess.Write );
				using BinaryWriter bw = new BinaryWriter(fs,Encoding.UTF8);
				bw.Write(p.creationDateTime.Year);
				bw.Write(p.creationDateTime.Month);
				bw.Write(p.creationDateTime.Day);
				bw.Write(p.creationDateTime.Hour);
				bw.Write(p.creationDateTime.Minute);
				bw.Write(p.creationDateTime.Second);
				bw.Write(p.FolderForData);
				bw.Write(ComputerTypeMethods.Convert(p.computerType));
				bw.Write(p.DesktopShortcut);
				bw.Write(p.UserMenuShortcut);
				bw.Write(p.RememberName);
				bw.Write(p.name.FirstName);
				bw.Write(p.name.LastName);
				bw.Write(p.AplicationLogin.Username);
				bw.Write(p.AplicationLogin.Password);
				bw.Close();
				fs.Close();
				return true;
			}
			catch {
				return false;
			}
		}
	}
}
