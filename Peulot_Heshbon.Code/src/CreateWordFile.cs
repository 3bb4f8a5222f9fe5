/*
 * Builds a Word 2004 document with author and timestamp properties and one centered first-level
 * heading, then saves it to the given path.
 */
using System;
using Word.W2004;
using Word.W2004.Elements;
using Word.Api.Interfaces;
using Word.W2004.Style;
using Word.W2004.Style.StyleSum;

namespace Peulot_Heshbon.Code
{
    static class CreateWordFile
    {
        public static void Create(string path)
        {
            IDocument doc = new Document2004();
            var head = doc.Head;
            // Created and LastSaved both take the current local time.
            head.Properties = new Word.W2004.Properties()
            {
                Author = "Sample Author",
                LastSaved = DateTime.Now,
                Created = DateTime.Now
            };

            Heading1 heading = Heading1.With("ציונים שוטפים");
            heading.Style.Align(Align.CENTER);
            doc.AddEle(heading.Create());
            // Save comes last so the properties and heading added above are written.
            doc.Save(path);
        }
    }
}
