//---------------------------------------------------------------------
// File: Output.cs
//
// Summary: Stand-in for the iDRS 16 SDK (IDRSNET): output formats, their
//          options, and the document writer, which writes a plain-text
//          account of what it was given instead of the document. The real
//          IDRSNET assembly replaces it.
//
//---------------------------------------------------------------------

using System;
using System.IO;
using System.Reflection;

namespace IDRSNET
{
  /// <summary>
  /// PDF versions
  /// </summary>
  public enum PdfVersion
  {
    pvPdf14,
    pvPdf14Pdfa1b3u,
    pvPdf14Pdfa1a3u,
    pvPdf15,
    pvPdf16,
    pvPdf17,
    pvPdf17Pdfa2b,
    pvPdf17Pdfa2a,
    pvPdf173,
    pvPdf175,
    pvPdf178,
    pvPdf17Pdfa2u,
    pvPdf17Pdfa3u
  }

  /// <summary>
  /// How PDF pages show text and image
  /// </summary>
  public enum PageDisplay
  {
    pdTextAndGraphs,
    pdTextOverImage,
    pdImageOverText,
    pdHyperCompression
  }

  /// <summary>
  /// Text encodings
  /// </summary>
  public enum CharacterEncoding
  {
    ceUTF8,
    ceUTF16
  }

  /// <summary>
  /// Presentation slide sizes
  /// </summary>
  public enum SlideSize
  {
    ssSlideSizeScreen4x3,
    ssSlideSizeScreen16x9,
    ssSlideSizeFitContent
  }

  /// <summary>
  /// Spreadsheet layouts
  /// </summary>
  public enum SpreadsheetLayout
  {
    slTableOnly,
    slTableAndText,
    slEditableFrame
  }

  /// <summary>
  /// Page layouts of editable documents
  /// </summary>
  public enum PageLayout
  {
    plNoLayout,
    plPresentationFrame,
    plEditableFrame,
    plImageFrame
  }

  /// <summary>
  /// Image compression qualities
  /// </summary>
  public enum CompressionQuality
  {
    cqQ20 = 20,
    cqQ30 = 30,
    cqQ40 = 40,
    cqQ50 = 50,
    cqQ60 = 60,
    cqQ70 = 70,
    cqQ80 = 80,
    cqQ90 = 90,
    cqQ100 = 100
  }

  /// <summary>
  /// PDF encryption algorithms
  /// </summary>
  public enum EncryptionAlgorithm
  {
    etNoCrypt,
    etAuto,
    etRc4_128,
    etAes
  }

  /// <summary>
  /// PDF printing permissions
  /// </summary>
  public enum PrintPermission
  {
    kNoPrinting,
    kLowResolutionPrinting,
    kHighResolutionPrinting
  }

  /// <summary>
  /// PDF editing permissions
  /// </summary>
  public enum EditPermission
  {
    etNone,
    etInsertDeleteRotate,
    etFormFillModifySign,
    etAnnotateFillModifySign,
    etAllNoExtract
  }

  /// <summary>
  /// Image formats inside a PDF
  /// </summary>
  public enum ImageFormat
  {
    ifJPEGRgb,
    ifJpeg2000,
    ifJbig2Generic,
    ifJbig2Embedded
  }

  /// <summary>
  /// JPEG compression options
  /// </summary>
  public class CJpegCompressionOptions
  {
    /// <summary>
    /// The compression quality
    /// </summary>
    public CompressionQuality CompressionQuality { get; set; }
  }

  /// <summary>
  /// PDF image compression options
  /// </summary>
  public class CPdfCompressionOptions
  {
    /// <summary>
    /// The format of bitonal images
    /// </summary>
    public ImageFormat BitonalFormat { get; set; }

    /// <summary>
    /// The format of color images
    /// </summary>
    public ImageFormat ColorFormat { get; set; }

    /// <summary>
    /// The compression quality
    /// </summary>
    public CompressionQuality CompressionQuality { get; set; }
  }

  /// <summary>
  /// PDF encryption options: algorithm, passwords and permissions
  /// </summary>
  public class CEncryptionOptions
  {
    /// <summary>
    /// Creates the options for an algorithm
    /// </summary>
    /// <param name="argAlgorithm">the encryption algorithm</param>
    public CEncryptionOptions(EncryptionAlgorithm argAlgorithm)
    {
      EncryptionAlgorithm = argAlgorithm;
    }

    /// <summary>
    /// The encryption algorithm
    /// </summary>
    public EncryptionAlgorithm EncryptionAlgorithm { get; }

    /// <summary>
    /// The password that opens the document
    /// </summary>
    public string UserPassword { get; set; }

    /// <summary>
    /// The password that changes the permissions
    /// </summary>
    public string OwnerPassword { get; set; }

    /// <summary>
    /// The printing permission
    /// </summary>
    public PrintPermission PrintPermission { get; set; }

    /// <summary>
    /// The editing permission
    /// </summary>
    public EditPermission EditPermission { get; set; }

    /// <summary>
    /// Whether screen readers may access the text
    /// </summary>
    public bool EnableTextAccess { get; set; }

    /// <summary>
    /// Whether content may be copied
    /// </summary>
    public bool EnableContentCopy { get; set; }
  }

  /// <summary>
  /// The settings of an output format
  /// </summary>
  public abstract class COutputParams : IDisposable
  {
    /// <summary>
    /// Frees nothing: the settings stay readable where they were handed on
    /// </summary>
    public void Dispose()
    {
    }
  }

  /// <summary>
  /// PDF output settings
  /// </summary>
  public class CPdfOutputParams : COutputParams
  {
    /// <summary>
    /// Creates the PDF settings
    /// </summary>
    /// <param name="argPdfVersion">the PDF version</param>
    /// <param name="argPageDisplay">how pages show text and image</param>
    public CPdfOutputParams(PdfVersion argPdfVersion, PageDisplay argPageDisplay)
    {
      PdfVersion = argPdfVersion;
      PageDisplay = argPageDisplay;
    }

    /// <summary>
    /// The PDF version
    /// </summary>
    public PdfVersion PdfVersion { get; }

    /// <summary>
    /// How pages show text and image
    /// </summary>
    public PageDisplay PageDisplay { get; }

    /// <summary>
    /// Whether fonts are embedded
    /// </summary>
    public bool EmbedFonts { get; set; }

    /// <summary>
    /// The bookmark options
    /// </summary>
    public CBookmarksOptions BookmarksOptions { get; } = new CBookmarksOptions();

    /// <summary>
    /// The encryption options
    /// </summary>
    public CEncryptionOptions EncryptionOptions { get; set; }

    /// <summary>
    /// The image compression options
    /// </summary>
    public CPdfCompressionOptions PdfCompressionOptions { get; set; }
  }

  /// <summary>
  /// Text output settings
  /// </summary>
  public class CTextOutputParams : COutputParams
  {
    /// <summary>
    /// Creates the text settings
    /// </summary>
    /// <param name="argEncoding">the text encoding</param>
    public CTextOutputParams(CharacterEncoding argEncoding)
    {
      CharacterEncoding = argEncoding;
    }

    /// <summary>
    /// The text encoding
    /// </summary>
    public CharacterEncoding CharacterEncoding { get; }
  }

  /// <summary>
  /// ePUB output settings
  /// </summary>
  public class CEpubOutputParams : COutputParams
  {
  }

  /// <summary>
  /// PPTX output settings
  /// </summary>
  public class CPptxOutputParams : COutputParams
  {
    /// <summary>
    /// Creates the PPTX settings
    /// </summary>
    /// <param name="argSlideSize">the slide size</param>
    public CPptxOutputParams(SlideSize argSlideSize)
    {
      SlideSize = argSlideSize;
    }

    /// <summary>
    /// The slide size
    /// </summary>
    public SlideSize SlideSize { get; }

    /// <summary>
    /// The JPEG compression options
    /// </summary>
    public CJpegCompressionOptions JpegCompressionOptions { get; set; }
  }

  /// <summary>
  /// XLSX output settings
  /// </summary>
  public class CXlsxOutputParams : COutputParams
  {
    /// <summary>
    /// Creates the XLSX settings
    /// </summary>
    /// <param name="argLayout">the spreadsheet layout</param>
    public CXlsxOutputParams(SpreadsheetLayout argLayout)
    {
      SpreadsheetLayout = argLayout;
    }

    /// <summary>
    /// The spreadsheet layout
    /// </summary>
    public SpreadsheetLayout SpreadsheetLayout { get; }

    /// <summary>
    /// The JPEG compression options
    /// </summary>
    public CJpegCompressionOptions JpegCompressionOptions { get; set; }
  }

  /// <summary>
  /// HTML output settings
  /// </summary>
  public class CHtmlOutputParams : COutputParams
  {
    /// <summary>
    /// Creates the HTML settings
    /// </summary>
    /// <param name="argLayout">the page layout</param>
    public CHtmlOutputParams(PageLayout argLayout)
    {
      PageLayout = argLayout;
    }

    /// <summary>
    /// The page layout
    /// </summary>
    public PageLayout PageLayout { get; }

    /// <summary>
    /// The JPEG compression options
    /// </summary>
    public CJpegCompressionOptions JpegCompressionOptions { get; set; }
  }

  /// <summary>
  /// OpenDocument Text output settings
  /// </summary>
  public class COdtOutputParams : COutputParams
  {
    /// <summary>
    /// Creates the ODT settings
    /// </summary>
    /// <param name="argLayout">the page layout</param>
    public COdtOutputParams(PageLayout argLayout)
    {
      PageLayout = argLayout;
    }

    /// <summary>
    /// The page layout
    /// </summary>
    public PageLayout PageLayout { get; }

    /// <summary>
    /// The JPEG compression options
    /// </summary>
    public CJpegCompressionOptions JpegCompressionOptions { get; set; }
  }

  /// <summary>
  /// RTF output settings
  /// </summary>
  public class CRtfOutputParams : COutputParams
  {
    /// <summary>
    /// Creates the RTF settings
    /// </summary>
    /// <param name="argLayout">the page layout</param>
    public CRtfOutputParams(PageLayout argLayout)
    {
      PageLayout = argLayout;
    }

    /// <summary>
    /// The page layout
    /// </summary>
    public PageLayout PageLayout { get; }

    /// <summary>
    /// The JPEG compression options
    /// </summary>
    public CJpegCompressionOptions JpegCompressionOptions { get; set; }
  }

  /// <summary>
  /// DOCX output settings
  /// </summary>
  public class CDocxOutputParams : COutputParams
  {
    /// <summary>
    /// Creates the DOCX settings
    /// </summary>
    /// <param name="argLayout">the page layout</param>
    public CDocxOutputParams(PageLayout argLayout)
    {
      PageLayout = argLayout;
    }

    /// <summary>
    /// The page layout
    /// </summary>
    public PageLayout PageLayout { get; }

    /// <summary>
    /// The JPEG compression options
    /// </summary>
    public CJpegCompressionOptions JpegCompressionOptions { get; set; }
  }

  /// <summary>
  /// Writes documents. The stand-in writes a plain-text account of what it was given instead of the document.
  /// </summary>
  public class CDocumentWriter : IDisposable
  {
    /// <summary>
    /// Creates the writer
    /// </summary>
    /// <param name="argIdrs">the iDRS engine</param>
    public CDocumentWriter(CIDRS argIdrs)
    {
    }

    /// <summary>
    /// The output format settings
    /// </summary>
    public COutputParams OutputParams { get; set; }

    /// <summary>
    /// Writes to a file, in UTF-8, the account of a document: its output settings, worker threads, memory threshold, bookmarks and pages in order
    /// </summary>
    /// <param name="strFilePath">the output file</param>
    /// <param name="argDocument">the document</param>
    public void Save(string strFilePath, CDocument argDocument)
    {
      if (OutputParams == null)
        throw new CIDRSException(IDRS_ERROR.FUNCTION_NOT_SUPPORTED_COMBINATION);

      using (StreamWriter objWriter = new StreamWriter(strFilePath))
      {
        objWriter.WriteLine("Written by the iDRS stand-in (stubs/IDRSNET): an account of the document, not the document itself.");
        objWriter.WriteLine("Output params: " + OutputParams.GetType().Name);
        WriteProperties(objWriter, "  ", OutputParams);
        objWriter.WriteLine("Worker threads: " + CIDRSSetup.DocumentStorageWorkerThreads);
        objWriter.WriteLine("Memory threshold: " + argDocument.Pages.StorageOptions.MemoryThreshold + " bytes");
        objWriter.WriteLine("Bookmarks: " + argDocument.Metadata.Bookmarks.Count);
        objWriter.WriteLine("Pages: " + argDocument.Pages.Items.Count);
        for (int i = 0; i < argDocument.Pages.Items.Count; i++)
        {
          CPage objPage = argDocument.Pages.Items[i];
          objWriter.WriteLine("Page " + (i + 1) + ": " + objPage.Image.FilePath + ", page index " + objPage.Image.PageIndex + ", "
            + objPage.Image.Width + " x " + objPage.Image.Height + ", perspective corrected " + (objPage.Image.PerspectiveCorrected ? "yes" : "no")
            + ", " + objPage.ProcessingSettings);
        }
      }
    }

    /// <summary>
    /// Writes every public property of an object that holds a value, one a line, going into the stand-in's own option classes
    /// </summary>
    /// <param name="argWriter">the account being written</param>
    /// <param name="strPrefix">what stands before each property name</param>
    /// <param name="objOwner">the object</param>
    private static void WriteProperties(StreamWriter argWriter, string strPrefix, object objOwner)
    {
      foreach (PropertyInfo objProperty in objOwner.GetType().GetProperties())
      {
        object objValue = objProperty.GetValue(objOwner);
        if (objValue == null)
          continue;
        if (objProperty.PropertyType.IsClass && objProperty.PropertyType.Namespace == nameof(IDRSNET))
          WriteProperties(argWriter, strPrefix + objProperty.Name + ".", objValue);
        else
          argWriter.WriteLine(strPrefix + objProperty.Name + " = " + objValue);
      }
    }

    /// <summary>
    /// Frees nothing: the account is closed when Save returns
    /// </summary>
    public void Dispose()
    {
    }
  }
}
