using BraveRex.Data.Personalization;
using Xunit;

namespace EC7.Tests
{
    // PersonalizationWindow, the project's data and the material selectors hold WPF fields, so
    // the page's job is followed here from the personalization data its bindings write.
    public class PersonalizationTests
    {
        // The personalisation page binds Personalization[Company].Text and
        // Personalization[Logo].Bitmap of the project's data (its DataContext), which starts with
        // an empty personalization; what they set reaches the note's header through GetData.
        // (Moving an entry rebuilds the preview texts from BraveRex's resources, which Mono
        // cannot read, so the entries are placed before the page edits them.)
        [Fact]
        public void CompanyAndLogoReachTheNotesPersonalization()
        {
            var personalization = new PersonalizationData();
            personalization["Company"] = new PersonalizationItem(typeof(string)) { Placement = Location.Header };
            personalization["Logo"] = new PersonalizationItem(typeof(byte[])) { Placement = Location.Header, LocalPosition = 1 };

            personalization["Company"].Text = "Foundations Ltd";
            personalization["Logo"].Bitmap = new byte[] { 137, 80, 78, 71 };

            var note = personalization.GetData();
            Assert.Equal(2, note.Count);
            Assert.Contains(note.Values, e => e.Key == "Company" && e.Value.Text == "Foundations Ltd");
            Assert.Contains(note.Values, e => e.Key == "Logo" && e.Value.Bitmap.Length == 4);
        }
    }
}
