/*
 * Checks helpers that need no service by calling them directly: PdfCreator turning each TIFF frame
 * into an A4 page, Country's name-to-code lookup, and SecurityUtility's protect round trip.
 */
using System.IO;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using TorsaRel.Types;
using TorsaRel.Utilities;
using Xunit;

namespace TorsaRel.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void PdfCreatorMakesAnA4PagePerFrameScaledByItsResolution()
        {
            string[] args = { Ui.Data("two-frames.tif"), "Pismo" }, passedArgs = null;
            MemoryStream pdf = null;
            int pages = 0;
            // ThreadPdf passes the arguments, the PDF stream and the page count to the callback
            // before it returns.
            new PdfCreator(args, (a, value, p) => { passedArgs = a; pdf = value; pages = p; }).ThreadPdf();

            Assert.Same(args, passedArgs);
            Assert.Equal(2, pages);
            PdfReader reader = new PdfReader(pdf.ToArray());
            Assert.Equal(2, reader.NumberOfPages);
            Assert.Equal(PageSize.A4.Width, reader.GetPageSize(1).Width);
            Assert.Equal(PageSize.A4.Height, reader.GetPageSize(2).Height);
            // Frames of 100 x 200 and 200 x 100 px at 200 dpi are 36 x 72 pt; the landscape one is turned.
            Assert.Contains("36 0 0 72 0 0 cm", Encoding.ASCII.GetString(reader.GetPageContent(1)));
            // The matrix maps the image's unit square to x 0 to 36 and y 0 to 72, so the turned
            // image stays on the page.
            Assert.Contains("0 72 -36 0 36 0 cm", Encoding.ASCII.GetString(reader.GetPageContent(2)));

            // A file that can't be read gives the callback no PDF.
            new PdfCreator(new[] { Ui.Data("missing.tif") }, (a, value, p) => { pdf = value; pages = p; }).ThreadPdf();
            // The variables are reused, so null and 0 prove that the callback overwrote the
            // earlier results.
            Assert.Null(pdf);
            Assert.Equal(0, pages);
        }

        [Fact]
        public void CountryGivesACodeOnlyForTheExactPolishName()
        {
            Country country = new Country();
            Assert.Equal("PL", country.getCountryId("Polska"));
            // The match is case-sensitive.
            Assert.Null(country.getCountryId("polska"));
            Assert.Contains("Niemcy", country.getNames());
        }

        [Fact]
        public void SecurityUtilityRoundTripsAndTellsNoDataFromUnreadableData()
        {
            Assert.Equal("hasło demo", SecurityUtility.Unprotect(SecurityUtility.Protect("hasło demo")));
            Assert.Equal("", SecurityUtility.Unprotect(null));
            // Bytes that aren't protected data give null, while null input gives an empty string,
            // so no data and unreadable data can be told apart.
            Assert.Null(SecurityUtility.Unprotect(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 }));
        }
    }
}
