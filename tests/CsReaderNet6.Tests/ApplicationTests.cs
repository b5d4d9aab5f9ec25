using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace SharpReader16.Tests
{
    /// <summary>
    /// The main menu's jobs: create a document (1), pre-processing (2), recognition (3), memory and threads (5), restore (6)
    /// </summary>
    public class ApplicationTests : ConsoleSession
    {
        /// <summary>
        /// Pages of several images, a multi-page TIFF among them, are loaded, processed and written in order with the default PDF output
        /// </summary>
        [Fact]
        public void CreateDocument_WritesEveryPageInOrder()
        {
            string strPng = MakePng("page.png", 64, 48);
            string strDocument = Path.Combine(m_strFolder, "document.pdf");

            // Answers in order: option 1, the TIFF, "y" to add another image, the PNG, "n" to stop
            // adding, the document path, then 7 to leave the menu.
            string strOutput = RunMenu("1\n" + c_strTwoPageTiff + "\ny\n" + strPng + "\nn\n" + strDocument + "\n7\n");

            // The single TIFF file loads as two pages, so the count counts pages rather than
            // files.
            Assert.Contains("2 pages loaded.", strOutput);
            foreach (string strLabel in new[] { "Total elapsed time", "File loading", "Image reading", "Formatting" })
            {
                // Each duration must show all three units, even when a unit is zero.
                Assert.Matches(strLabel + @": \d+m \d+s \d+ms", strOutput);
            }
            string[] xLines = File.ReadAllLines(strDocument);
            Assert.Contains("Output params: CPdfOutputParams", xLines);
            Assert.Contains("  PdfVersion = pvPdf14", xLines);
            Assert.Contains("  PageDisplay = pdImageOverText", xLines);
            // Two TIFF pages plus one PNG page make 3.
            Assert.Contains("Pages: 3", xLines);
            // The page index counts within each file, so it restarts at 0 for the PNG while the
            // page number goes on to 3.
            Assert.StartsWith("Page 1: " + c_strTwoPageTiff + ", page index 0, 40 x 30,", PageLine(strDocument, 1));
            Assert.StartsWith("Page 2: " + c_strTwoPageTiff + ", page index 1, 40 x 30,", PageLine(strDocument, 2));
            Assert.StartsWith("Page 3: " + strPng + ", page index 0, 64 x 48,", PageLine(strDocument, 3));
        }

        /// <summary>
        /// A missing path, an empty one or a file that is no image is reported, the menu comes back and nothing is written
        /// </summary>
        [Fact]
        public void CreateDocument_WithAnImageThatCannotBeLoaded_ReportsItAndWritesNothing()
        {
            string strNotAnImage = Path.Combine(m_strFolder, "notes.txt");
            File.WriteAllText(strNotAnImage, "not an image");

            // An empty path takes the same route as a missing file or a file that is not an image.
            foreach (string strImage in new[] { Path.Combine(m_strFolder, "missing.png"), "", strNotAnImage })
            {
                string strOutput = RunMenu("1\n" + strImage + "\n7\n");

                Assert.Contains("Unable to load the specified file. Please check its path.", m_strError);
                // The menu heading appears once at the start and once after the failure; the
                // failure goes straight back to the menu, so the next answer, 7, is read there.
                Assert.Equal(2, Regex.Matches(strOutput, @"\* Main menu \*").Count);
                // The runs work in this folder, so a written document would show up here next to
                // the text file.
                Assert.Equal(new[] { strNotAnImage }, Directory.GetFiles(m_strFolder));
            }
        }

        /// <summary>
        /// Option 2: deskew, orientation and perspective reach the pages; only a camera picture has its perspective corrected;
        /// with every analysis off, page analysis does not run
        /// </summary>
        [Fact]
        public void PreprocessingParameters_ReachTheProcessedPages()
        {
            string strJpeg = MakeCameraJpeg("photo.jpg");
            string strPng = MakePng("scan.png", 64, 48);
            string strDocument = Path.Combine(m_strFolder, "document.pdf");
            string strPlainDocument = Path.Combine(m_strFolder, "plain.pdf");

            // The first run of option 2 answers yes three times and loads the camera JPEG and the
            // PNG; the second answers no three times before the plain document is made from the
            // JPEG alone.
            RunMenu("2\ny\ny\ny\n1\n" + strJpeg + "\ny\n" + strPng + "\nn\n" + strDocument + "\n"
                + "2\nn\nn\nn\n" + CreateDocumentInput(strJpeg, strPlainDocument) + "7\n");

            // Only the JPEG carries the EXIF profile that marks a camera picture, hence 80 x 60
            // and corrected.
            Assert.Contains("80 x 60, perspective corrected yes, text recognition on, page analysis on (skew detection sdAccuracy, orientation detection on,", PageLine(strDocument, 1));
            Assert.Contains("64 x 48, perspective corrected no, text recognition on, page analysis on (skew detection sdAccuracy, orientation detection on,", PageLine(strDocument, 2));
            // The same camera picture is left uncorrected once perspective is off.
            Assert.Contains("perspective corrected no, text recognition on, page analysis off,", PageLine(strPlainDocument, 1));
        }

        /// <summary>
        /// Option 3: the chosen language and work depth reach the pages; an empty language line turns language detection on
        /// </summary>
        [Fact]
        public void RecognitionParameters_ReachTheProcessedPages()
        {
            string strPng = MakePng("page.png", 64, 48);
            string strFrench = Path.Combine(m_strFolder, "french.pdf");
            string strDetected = Path.Combine(m_strFolder, "detected.pdf");

            // The first option 3 answers 2 then depth 4; the second gives an empty language line
            // then depth 1.
            RunMenu("3\n2\n4\n" + CreateDocumentInput(strPng, strFrench) + "3\n\n1\n" + CreateDocumentInput(strPng, strDetected) + "7\n");

            Assert.EndsWith("language detection off), language lFrench, work depth evWorkdepth4", PageLine(strFrench, 1));
            Assert.Contains("language detection on), ", PageLine(strDetected, 1));
            Assert.EndsWith(", work depth evWorkdepth1", PageLine(strDetected, 1));
        }

        /// <summary>
        /// Option 6 brings back English, work depth 2, deskew on, and orientation, language detection and perspective off
        /// </summary>
        [Fact]
        public void RestoreParameters_BringsBackTheDefaults()
        {
            string strJpeg = MakeCameraJpeg("photo.jpg");
            string strDocument = Path.Combine(m_strFolder, "document.pdf");

            // Deskew off, orientation and perspective on, language detection and depth 4 are all
            // set before option 6, so each default below shows a restore.
            RunMenu("2\nn\ny\ny\n3\n\n4\n6\n" + CreateDocumentInput(strJpeg, strDocument) + "7\n");

            // The camera JPEG stays uncorrected because option 6 turned perspective off again.
            Assert.EndsWith("perspective corrected no, text recognition on, page analysis on (skew detection sdAccuracy, orientation detection off, language detection off), language lEnglish, work depth evWorkdepth2",
                PageLine(strDocument, 1));
        }

        /// <summary>
        /// Option 5: the memory model and thread count reach the document's page collection and storage; option 6 restores them
        /// </summary>
        [Fact]
        public void MemoryAndThreadOptions_ReachTheDocument()
        {
            string strPng = MakePng("page.png", 64, 48);
            string strDefault = Path.Combine(m_strFolder, "default.pdf");
            string strLow = Path.Combine(m_strFolder, "low.pdf");
            string strRestored = Path.Combine(m_strFolder, "restored.pdf");

            // One session writes three documents: before option 5, after it, and after option 6
            // restores the defaults.
            RunMenu(CreateDocumentInput(strPng, strDefault) + "5\n1\n1\n2\n1\n3\n" + CreateDocumentInput(strPng, strLow)
                + "6\n" + CreateDocumentInput(strPng, strRestored) + "7\n");

            foreach (string strDocument in new[] { strDefault, strRestored })
            {
                Assert.Contains("Worker threads: 2", File.ReadAllLines(strDocument));
                // 524288000 is 500 × 1024 × 1024.
                Assert.Contains("Memory threshold: 524288000 bytes", File.ReadAllLines(strDocument));
            }
            Assert.Contains("Worker threads: 1", File.ReadAllLines(strLow));
            // 104857600 is 100 × 1024 × 1024.
            Assert.Contains("Memory threshold: 104857600 bytes", File.ReadAllLines(strLow));
        }
    }
}
