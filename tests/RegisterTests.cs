/*
 * Writes Properties records to a fresh temporary file with WriteFile and reads them back with
 * ReadFile. It also checks the underscore text forms of PersonName and Login and the name
 * conversions of ComputerType.
 */
using System;
using System.IO;
using Evbetec.Register;
using Xunit;

public class RegisterTests
{
    readonly string file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "register.bin");

    [Fact]
    public void WriteFileThenReadFileGivesTheFirstRecordBack()
    {
        // The 500 milliseconds and the non-ASCII folder name show which parts of a value survive
        // the file.
        Properties p = new Properties
        {
            creationDateTime = new DateTime(2024, 5, 6, 7, 8, 9, 500),
            FolderForData = "/data/פה",
            computerType = ComputerType.School,
            DesktopShortcut = true,
            RememberName = true,
            name = PersonName.Parse("Cohen_Dana"),
            AplicationLogin = Login.Parse("dana_secret")
        };
        Assert.True(Properties.WriteFile(file, p));
        // A second, empty record goes to the same file, yet ReadFile must still return the first
        // one.
        Assert.True(Properties.WriteFile(file, new Properties { FolderForData = "", name = PersonName.Empty, AplicationLogin = Login.Empty }));

        Properties r = Properties.ReadFile(file);
        // The expected time drops the 500 milliseconds, so the stored time keeps whole seconds.
        Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), r.creationDateTime);
        Assert.Equal(p.FolderForData, r.FolderForData);
        Assert.Equal(ComputerType.School, r.computerType);
        Assert.True(r.DesktopShortcut);
        // UserMenuShortcut was never set, so it must come back false while the flags on either
        // side come back true.
        Assert.False(r.UserMenuShortcut);
        Assert.True(r.RememberName);
        Assert.Equal(p.name, r.name);
        Assert.Equal(p.AplicationLogin, r.AplicationLogin);
    }

    [Fact]
    public void WriteFileReturnsFalseWhenNameAndLoginWereNeverSet()
    {
        // Name and login are left at their defaults here, not set to the Empty values, and for
        // that WriteFile must give false.
        Assert.False(Properties.WriteFile(file, new Properties { FolderForData = "/data" }));
    }

    [Fact]
    public void TextForms()
    {
        PersonName name = PersonName.Parse("Cohen_Dana");
        Assert.Equal("Cohen", name.LastName);
        Assert.Equal("Dana", name.FirstName);
        Assert.Equal("Cohen_Dana", name.ToString());
        Login login = Login.Parse("dana_secret");
        Assert.Equal("dana", login.Username);
        Assert.Equal("secret", login.Password);
        Assert.Equal("dana_secret", login.ToString());
        // Each enum value must turn into its own name and that name back into the value.
        foreach (ComputerType type in Enum.GetValues<ComputerType>())
        {
            Assert.Equal(type.ToString(), ComputerTypeMethods.Convert(type));
            Assert.Equal(type, ComputerTypeMethods.Convert(type.ToString()));
        }
        // The string "Laptop" is expected to convert to Teachers.
        Assert.Equal(ComputerType.Teachers, ComputerTypeMethods.Convert("Laptop"));
    }
}
