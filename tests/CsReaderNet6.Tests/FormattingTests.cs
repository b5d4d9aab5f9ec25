using System.IO;
using Xunit;

namespace SharpReader16.Tests
{
    /// <summary>
    /// Option 4: each output format and its options reach the document writer
    /// </summary>
    public class FormattingTests : ConsoleSession
    {
        /// <summary>
        /// Chooses the formatting parameters with option 4, then writes a document of one PNG page
        /// </summary>
        /// <param name="strFormattingInput">the answers to option 4</param>
        /// <returns>the lines of the written document, or null when none was written</returns>
        private string[] WriteDocumentWith(string strFormattingInput)
        {
            // The same file name serves every format, so the extension says nothing about the
            // output.
            string strDocument = Path.Combine(m_strFolder, "document.out");
            RunMenu("4\n" + strFormattingInput + CreateDocumentInput(MakePng("page.png", 64, 48), strDocument) + "7\n");
            // When nothing is written, null makes the asserts that read the lines fail.
            return File.Exists(strDocument) ? File.ReadAllLines(strDocument) : null;
        }

        /// <summary>
        /// The editable formats take a page layout and a JPEG quality
        /// </summary>
        [Theory]
        [InlineData("0", "CDocxOutputParams")]
        [InlineData("2", "CHtmlOutputParams")]
        [InlineData("3", "COdtOutputParams")]
        [InlineData("4", "CRtfOutputParams")]
        public void LayoutFormats_TakeTheLayoutAndJpegQuality(string strFormat, string strParams)
        {
            // After the format number, 3 picks the layout and 5 the JPEG quality, giving
            // plEditableFrame and cqQ60 below.
            string[] xLines = WriteDocumentWith(strFormat + "\n3\n5\n");

            Assert.Contains("Output params: " + strParams, xLines);
            Assert.Contains("  PageLayout = plEditableFrame", xLines);
            Assert.Contains("  JpegCompressionOptions.CompressionQuality = cqQ60", xLines);
        }

        /// <summary>
        /// Text takes its encoding
        /// </summary>
        [Fact]
        public void Text_TakesItsEncoding()
        {
            string[] xLines = WriteDocumentWith("1\n2\n");

            Assert.Contains("Output params: CTextOutputParams", xLines);
            Assert.Contains("  CharacterEncoding = ceUTF16", xLines);
        }

        /// <summary>
        /// PDF takes its version, type, fonts, bookmarks, encryption with passwords and permissions, and JPEG 2000;
        /// without a permissions password every permission is granted
        /// </summary>
        [Fact]
        public void Pdf_TakesItsEncryptionAndCompression()
        {
            // The answers follow the order the questions are asked; the expected lines below give
            // what each one set.
            string[] xLines = WriteDocumentWith("5\n6\n1\ny\ny\n5\nopen-secret\nowner-secret\n2\n3\nn\ny\ny\n7\n");

            Assert.Equal(new[]
            {
                "Output params: CPdfOutputParams",
                "  PdfVersion = pvPdf17",
                "  PageDisplay = pdImageOverText",
                "  EmbedFonts = True",
                "  BookmarksOptions.BookmarksMode = bmBookmarksByTitle",
                "  EncryptionOptions.EncryptionAlgorithm = etAes",
                "  EncryptionOptions.UserPassword = open-secret",
                "  EncryptionOptions.OwnerPassword = owner-secret",
                "  EncryptionOptions.PrintPermission = kLowResolutionPrinting",
                "  EncryptionOptions.EditPermission = etFormFillModifySign",
                "  EncryptionOptions.EnableTextAccess = True",
                "  EncryptionOptions.EnableContentCopy = False",
                "  PdfCompressionOptions.BitonalFormat = ifJPEGRgb",
                "  PdfCompressionOptions.ColorFormat = ifJpeg2000",
                "  PdfCompressionOptions.CompressionQuality = cqQ80",
                "Worker threads: 2"
            }, xLines[1..17]);

            // The empty line leaves the owner password empty, so every permission is granted and
            // no permission questions follow.
            xLines = WriteDocumentWith("5\n6\n1\nn\nn\n4\nopen-secret\n\nn\n1\n");

            Assert.Contains("  EncryptionOptions.EncryptionAlgorithm = etRc4_128", xLines);
            Assert.Contains("  EncryptionOptions.OwnerPassword = ", xLines);
            Assert.Contains("  EncryptionOptions.PrintPermission = kHighResolutionPrinting", xLines);
            Assert.Contains("  EncryptionOptions.EditPermission = etAllNoExtract", xLines);
            Assert.Contains("  EncryptionOptions.EnableTextAccess = True", xLines);
            Assert.Contains("  EncryptionOptions.EnableContentCopy = True", xLines);
        }

        /// <summary>
        /// PDF/A embeds fonts and is not encrypted; PDF 1.4 is not offered JPEG 2000
        /// </summary>
        [Fact]
        public void Pdf_VersionRules()
        {
            // For PDF/A no fonts or encryption question is asked, so the answers go straight from
            // page display to compression.
            string[] xLines = WriteDocumentWith("5\n8\n2\nn\ny\n9\n");

            Assert.Contains("  PdfVersion = pvPdf17Pdfa2a", xLines);
            Assert.Contains("  EmbedFonts = True", xLines);
            Assert.DoesNotContain(xLines, strLine => strLine.Contains("EncryptionOptions"));
            Assert.Contains("  PdfCompressionOptions.ColorFormat = ifJpeg2000", xLines);
            Assert.Contains("  PdfCompressionOptions.CompressionQuality = cqQ100", xLines);

            // Version 1 is PDF 1.4, which is not offered JPEG 2000, so the colour format stays
            // JPEG.
            xLines = WriteDocumentWith("5\n1\n3\nn\nn\n1\n1\n");

            Assert.Contains("  PageDisplay = pdTextOverImage", xLines);
            Assert.Contains("  EmbedFonts = False", xLines);
            Assert.Contains("  EncryptionOptions.EncryptionAlgorithm = etNoCrypt", xLines);
            Assert.Contains("  PdfCompressionOptions.ColorFormat = ifJPEGRgb", xLines);
            Assert.Contains("  PdfCompressionOptions.CompressionQuality = cqQ20", xLines);
        }

        /// <summary>
        /// Hyper compressed PDF at level I takes JBIG2 embedded and JPEG 2000 with the chosen quality
        /// </summary>
        [Fact]
        public void Pdf_HyperCompression()
        {
            // Display 4 is hyper compression; this sets the bitonal format to JBIG2 embedded,
            // unlike the ifJPEGRgb of the display-1 run above.
            string[] xLines = WriteDocumentWith("5\n6\n4\ny\ny\n1\n1\n7\n");

            Assert.Contains("  PageDisplay = pdHyperCompression", xLines);
            Assert.Contains("  PdfCompressionOptions.BitonalFormat = ifJbig2Embedded", xLines);
            Assert.Contains("  PdfCompressionOptions.ColorFormat = ifJpeg2000", xLines);
            Assert.Contains("  PdfCompressionOptions.CompressionQuality = cqQ80", xLines);
        }

        /// <summary>
        /// XLSX takes its spreadsheet layout and JPEG quality
        /// </summary>
        [Fact]
        public void Xlsx_TakesItsLayoutAndJpegQuality()
        {
            string[] xLines = WriteDocumentWith("6\n2\n7\n");

            Assert.Contains("Output params: CXlsxOutputParams", xLines);
            Assert.Contains("  SpreadsheetLayout = slTableAndText", xLines);
            Assert.Contains("  JpegCompressionOptions.CompressionQuality = cqQ80", xLines);
        }

        /// <summary>
        /// PPTX takes its slide size and JPEG quality
        /// </summary>
        [Fact]
        public void Pptx_TakesItsSlideSizeAndJpegQuality()
        {
            string[] xLines = WriteDocumentWith("8\n2\n3\n");

            Assert.Contains("Output params: CPptxOutputParams", xLines);
            Assert.Contains("  SlideSize = ssSlideSizeScreen16x9", xLines);
            Assert.Contains("  JpegCompressionOptions.CompressionQuality = cqQ40", xLines);
        }

        /// <summary>
        /// ePUB takes no options
        /// </summary>
        [Fact]
        public void Epub_IsChosen()
        {
            string[] xLines = WriteDocumentWith("7\n");

            // With no ePUB options, the worker-thread line comes right after the params line.
            Assert.Equal("Output params: CEpubOutputParams", xLines[1]);
            Assert.Equal("Worker threads: 2", xLines[2]);
        }

        /// <summary>
        /// A format number out of range or an unsupported text encoding keeps the format chosen before
        /// </summary>
        [Theory]
        [InlineData("9\n")]
        [InlineData("1\n3\n")]
        public void ChoiceThatLeavesNoParams_KeepsTheFormatChosenBefore(string strFormattingInput)
        {
            // The leading 7 chooses ePUB in the first option 4; the next 4 opens option 4 again
            // for the choice under test.
            Assert.Equal("Output params: CEpubOutputParams", WriteDocumentWith("7\n4\n" + strFormattingInput)[1]);
            // Only the unsupported encoding writes "Unsupported choice." to the error output; the
            // out-of-range format number writes nothing there.
            Assert.Equal(strFormattingInput == "1\n3\n", m_strError.Contains("Unsupported choice."));
        }
    }
}
