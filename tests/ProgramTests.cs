/*
 * Calls Program.Main directly and checks the Word file it writes and the login log it keeps. xUnit
 * builds a new ProgramTests for each test, so each test gets its own temporary log path, and its
 * first Main call counts as a first run.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Peulot_Heshbon.Code;
using Xunit;

// Program.Main logs every run to the one LoginDates.TheFile, so tests that call it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ProgramTests
{
    readonly string folder = Directory.CreateTempSubdirectory().FullName;

    public ProgramTests()
    {
        LoginDates.TheFile = Path.Combine(folder, "PeulotHeshbon", "login.avi");
    }

    [Fact]
    public void WordWritesTheCentredHeading()
    {
        string file = Path.Combine(folder, "grades.xml");
        Assert.Equal(0, Program.Main(new[] { "word", file }));

        XDocument doc = XDocument.Load(file);
        XNamespace w = "http://schemas.microsoft.com/office/word/2003/wordml";
        XNamespace o = "urn:schemas-microsoft-com:office:office";
        XElement p = doc.Descendants(w + "p").Single();
        Assert.Equal("ציונים שוטפים", (string)p.Element(w + "r").Element(w + "t"));
        Assert.Equal("Heading1", (string)p.Descendants(w + "pStyle").Single().Attribute(w + "val"));
        Assert.Equal("center", (string)p.Descendants(w + "jc").Single().Attribute(w + "val"));
        Assert.Single(doc.Descendants(w + "style"), s => (string)s.Attribute(w + "styleId") == "Heading1");
        Assert.Equal("Sample Author", (string)doc.Descendants(o + "Author").Single());
    }

    [Fact]
    public void EachRunIsLoggedAndOnlyTheFirstIsFlagged()
    {
        DateTime before = DateTime.Now;
        // Both calls fail on usage and return 2, yet each is still logged because the logging sits
        // in finally.
        Assert.Equal(2, Program.Main(new string[0]));
        Assert.Equal(2, Program.Main(new[] { "word" }));
        DateTime after = DateTime.Now;

        byte[] log = File.ReadAllBytes(LoginDates.TheFile);
        // Two runs give 26 bytes, so each record is 13 bytes, and the loop visits offsets 0 and
        // 13.
        Assert.Equal(26, log.Length);
        for (int i = 0; i < 26; i += 13)
        {
            // As this test reads a record, bytes 6 to 11 hold the year counted from 2012, then the
            // month, day, hour, minute and second.
            DateTime closed = new DateTime(2012 + log[i + 6], log[i + 7], log[i + 8], log[i + 9], log[i + 10], log[i + 11]);
            // The lower bound is one second early because the stored time has whole seconds only.
            Assert.InRange(closed, before.AddSeconds(-1), after);
            // The last byte must be 1 in the first record and 0 in the second.
            Assert.Equal(i == 0 ? 1 : 0, log[i + 12]);
        }
    }
}
