using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using PdfSharpCore.Pdf.IO;
using Xunit;
using Reporter = BraveRex.Reporting.rMigraDoc.Reporter;

namespace BraveRex.Reporting.Tests
{
    // The factory and its header/footer tables hold WPF types, which Mono does not load; the
    // MigraDoc reporter that renders the note runs without them.
    public class ReportingTests
    {
        [Fact]
        public void ReporterRendersTwoBlocksToPdfAndRtf()
        {
            var reporter = new Reporter();
            reporter.CreateDocument();
            reporter.LastSection.AddParagraph("Block one: footing F1");
            reporter.LastSection.AddPageBreak();
            reporter.LastSection.AddParagraph("Block two: bearing check");

            using (var pdf = new MemoryStream())
            {
                Assert.True(reporter.RenderPDF(pdf));
                // Saving closes the stream; its bytes stay readable.
                using (var saved = new MemoryStream(pdf.ToArray()))
                    Assert.Equal(2, PdfReader.Open(saved, PdfDocumentOpenMode.Import).PageCount);
            }
            using (var rtf = new MemoryStream())
            {
                Assert.True(reporter.RenderRTF(rtf));
                string text = Encoding.ASCII.GetString(rtf.ToArray());
                Assert.StartsWith(@"{\rtf1", text);
                Assert.Contains("Block one: footing F1", text);
                Assert.Contains("Block two: bearing check", text);
            }
        }

        [Fact]
        public void LocalizationFileWithABlankLineStillLocalizesTheReport()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                string report = Path.Combine(dir, "Note.rpt"), localization = Path.Combine(dir, "Note.loc");
                File.WriteAllText(report, "<p loc=\"Title\"/><p loc=\"Check\"/>");
                File.WriteAllText(localization, string.Join(Environment.NewLine, "Title=Footing F1", " ", "Check=Bearing"));
                var localizator = new ReportLocalizator(report, localization);
                localizator.BuildReport();
                Assert.Equal("<p Footing F1/><p Bearing/>", localizator.ReportContent);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // EC7's issue note takes its block name out and puts it in again each time it is made.
        [Fact]
        public void ReplacementStringTakesTheNewNameEachTimeTheNoteIsMade()
        {
            var replacer = new StringReplacer();
            replacer.AddReplacementString("ElementName", "F1");
            foreach (string name in new[] { "F2", "F3" })
            {
                replacer.RemoveReplacementString("ElementName");
                replacer.AddReplacementString("ElementName", name);
            }
            Assert.Equal("F3", replacer["ElementName"].Text);
        }

        // A project's notes begin with their section list as SaveNotes writes it, read by LoadNotes
        // through the factory's binder: the list reads back, a list holding another type is refused.
        [Fact]
        public void NotesSectionListReadsBackAndAnotherTypeIsRefused()
        {
            Func<object, object> saveAndLoad = saved =>
            {
                var stream = new MemoryStream();
                new BinaryFormatter().Serialize(stream, saved);
                stream.Position = 0;
                return new BinaryFormatter { Binder = new ReportFactory.SectionInfoBinder() }.Deserialize(stream);
            };
            var header = new ReportFactory.SectionInfo("Header");
            header.Images.Add("Logo");
            var read = (ObservableCollection<ReportFactory.SectionInfo>)saveAndLoad(new ObservableCollection<ReportFactory.SectionInfo> { header, new ReportFactory.SectionInfo("Footer") });
            Assert.Equal(new[] { "Header", "Footer" }, read.Select(section => section.Name));
            Assert.Equal("Logo", Assert.Single(read[0].Images));
            Assert.Throws<SerializationException>(() => saveAndLoad(new Hashtable { { "Header", "Logo" } }));
        }
    }
}
