/*
 * Tests library calls directly, without any screen: a weight-to-body-surface-area table lookup,
 * the reading of notes and class settings from XML files, and the HTML built for a guide topic.
 * Each file-based test writes its own XML into a new temporary folder whose name contains a GUID,
 * so test runs never share files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JALVERA.Common.BL;
using JALVERA.Common.BL.Managers;
using Xunit;

namespace JALVERA.Tests.Common
{
    // Job 8: library calls that no screen makes, working when called.
    public class LibraryCallTests
    {
        [Theory]
        [InlineData(10, 0.49)]      // 9.750 - 10.499 kg
        [InlineData(500, 0)]        // in no range
        public void BodySurfaceAreaFromTheWeightTable(double kgs, double bsa)
        {
            // The values are compared to three decimal places, so 0.49 has to come back as 0.490.
            Assert.Equal(bsa, BSAManager.CalculateBSA(kgs), 3);
        }

        [Fact]
        public void NotesReadFromTheirFolder()
        {
            // The folder string ends with a slash because the file names are joined to it by plain
            // concatenation, both here and in the manager calls that receive it.
            string folder = Path.Combine(Path.GetTempPath(), "jalvera-notes-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(folder);
            File.WriteAllText(folder + "notes.xml",
                "<AppNotes><Notes><Note ID=\"1\" HTMLText=\"&lt;b&gt;First&lt;/b&gt;\" /><Note ID=\"2\" HTMLText=\"Second\" /></Notes></AppNotes>");

            Assert.Equal(2, NoteManager.GetNotes(folder).Notes.Count);
            // The file holds the markup XML-escaped inside the attribute, and reading it back must
            // return the unescaped tags.
            Assert.Equal("<b>First</b>", NoteManager.GetNote(folder, 1).HTMLText);
            Assert.Equal(-1, NoteManager.GetNote(folder, 3).ID);                    // a note not there: a default note
            // GetNoteFromList gives null for an absent ID, whereas GetNote on the line above gives
            // a default note with ID -1.
            Assert.Null(NoteManager.GetNoteFromList(NoteManager.GetNotes(folder).Notes, 3));
            // A folder that does not exist must give an empty list rather than throw.
            Assert.Empty(NoteManager.GetNotes(folder + "missing/").Notes);
        }

        [Fact]
        public void ClassSettingFoundByItsId()
        {
            string folder = Path.Combine(Path.GetTempPath(), "jalvera-settings-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(folder);
            File.WriteAllText(folder + "classsettings.xml",
                "<AppClassSettings><ClassSettings><ClassSetting Id=\"1\" Code=\"UK\" /><ClassSetting Id=\"2\" Code=\"US\" /></ClassSettings></AppClassSettings>");

            // Id 2 is the second entry, so this checks that the match is made on Id and does not
            // simply return the first entry.
            ClassSetting setting = ClassSettingManager.GetClassSetting(folder, 2);
            Assert.Equal("US", setting.Code);
            // Assert.Empty needs a non-null string here, so a found setting must carry an empty
            // ErrorMessage, not null.
            Assert.Empty(setting.ErrorMessage);                                    // found is no error
        }

        [Fact]
        public void TopicPageFromItsSubjects()
        {
            var topic = new Topic();
            topic.BreakDown.Add(new Subject
            {
                SubjectName = "Skin to skin",
                SubjectLines = new List<SubjectLine>
                {
                    new SubjectLine { Type = "Text", Content = "Hold the baby." },
                    new SubjectLine { Type = "Image", FileName = "a b.png" },
                },
                SubjectLinks = new List<SubjectLink> { new SubjectLink { HRef = "http://guide.example/x.pdf", Text = "Leaflet", LinkType = "pdf", FileSize = "1 MB" } },
            });

            string html = PostnatalGuideHelper.FormatTopic(topic, "/app", true);

            // The anchor id and name are the subject name with its spaces removed: "Skin to skin"
            // becomes "Skintoskin".
            Assert.Contains("<a id=\"Skintoskin\" name=\"Skintoskin\"></a>", html);
            // The expected text uses the platform newline, so the helper must end the div's
            // opening tag with Environment.NewLine.
            Assert.Contains("<div class=\"Text\" >\r\nHold the baby.".Replace("\r\n", Environment.NewLine), html);
            // The space in "a b.png" is written as %20 in the image path, which is built under the
            // given base path "/app".
            Assert.Contains("<img src='file://" + "/app//BookImages//a%20b.png' />", html);    // encoded path
            // The link's type "pdf" selects the pdf.png icon from the common images folder.
            Assert.Contains("<img src='file://" + "/app//Images//Common//pdf.png' />", html);
            Assert.Contains("<a class='Link' href='http://guide.example/x.pdfPDF' >Leaflet</a>", html);
            // The file size follows the link in parentheses, after a non-breaking space.
            Assert.Contains("&nbsp;(1 MB)", html);
        }
    }
}
