//---------------------------------------------------------------------
// File: Processing.cs
//
// Summary: Stand-in for the iDRS 16 SDK (IDRSNET): pages and their
//          processing. There is no OCR: processing records on the page
//          the settings it ran with, and no text is recognised. The real
//          IDRSNET assembly replaces it.
//
//---------------------------------------------------------------------

using System;

namespace IDRSNET
{
  /// <summary>
  /// The OCR languages, with the numbers the iDRS gives them
  /// </summary>
  public enum Language
  {
    lEnglish = 0,
    lGerman = 1,
    lFrench = 2,
    lSpanish = 3,
    lItalian = 4,
    lBritishEnglish = 5,
    lSwedish = 6,
    lDanish = 7,
    lNorwegian = 8,
    lDutch = 9,
    lPortuguese = 10,
    lBrazilian = 11,
    lGalician = 12,
    lIcelandic = 13,
    lGreek = 14,
    lJapanese = 47,
    lKorean = 48,
    lChineseSimplified = 49,
    lChineseTraditional = 50,
    lHebrew = 105,
    lArabic = 126,
    lFarsi = 127,
    lVietnamese = 137,
    lThai = 138
  }

  /// <summary>
  /// The OCR work depths, from maximum speed to maximum accuracy
  /// </summary>
  public enum Workdepth
  {
    evWorkdepth0,
    evWorkdepth1,
    evWorkdepth2,
    evWorkdepth3,
    evWorkdepth4
  }

  /// <summary>
  /// The skew detection modes
  /// </summary>
  public enum SkewDetection
  {
    sdNone,
    sdAccuracy
  }

  /// <summary>
  /// The recognised content of a page. There is no OCR, so it holds no zones.
  /// </summary>
  public class CPageContent
  {
  }

  /// <summary>
  /// A page: its image, its content and the settings it was processed with
  /// </summary>
  public class CPage : IDisposable
  {
    /// <summary>
    /// Creates a page from its image
    /// </summary>
    /// <param name="argImage">the page image</param>
    public CPage(CImage argImage)
    {
      Image = argImage;
    }

    /// <summary>
    /// The page image
    /// </summary>
    internal CImage Image { get; }

    /// <summary>
    /// The settings ProcessPage ran with, empty until the page is processed
    /// </summary>
    internal string ProcessingSettings { get; set; } = "";

    /// <summary>
    /// The recognised content of the page
    /// </summary>
    public CPageContent PageContent { get; } = new CPageContent();

    /// <summary>
    /// Frees nothing: the page stays readable in the document it was added to
    /// </summary>
    public void Dispose()
    {
    }
  }

  /// <summary>
  /// Page analysis settings: skew, orientation and language detection
  /// </summary>
  public class CPageAnalysisParams : IDisposable
  {
    /// <summary>
    /// Whether the text orientation is detected
    /// </summary>
    public bool DetectOrientation { get; set; }

    /// <summary>
    /// Whether the language is detected
    /// </summary>
    public bool DetectLanguage { get; set; }

    /// <summary>
    /// The skew detection mode
    /// </summary>
    public SkewDetection SkewDetection { get; set; }

    /// <summary>
    /// Frees nothing: the settings stay readable where they were handed on
    /// </summary>
    public void Dispose()
    {
    }
  }

  /// <summary>
  /// The OCR context: the recognition language
  /// </summary>
  public class COcrContext : IDisposable
  {
    /// <summary>
    /// Creates the context for a language
    /// </summary>
    /// <param name="argLanguage">the recognition language</param>
    public COcrContext(Language argLanguage)
    {
      Language = argLanguage;
    }

    /// <summary>
    /// The recognition language
    /// </summary>
    internal Language Language { get; }

    /// <summary>
    /// Frees nothing: the context stays readable where it was handed on
    /// </summary>
    public void Dispose()
    {
    }
  }

  /// <summary>
  /// The OCR settings of a page: its context and work depth
  /// </summary>
  public class COcrPageParams : IDisposable
  {
    /// <summary>
    /// Creates the OCR settings on a context
    /// </summary>
    /// <param name="argContext">the OCR context</param>
    public COcrPageParams(COcrContext argContext)
    {
      Context = argContext;
    }

    /// <summary>
    /// The OCR context
    /// </summary>
    internal COcrContext Context { get; }

    /// <summary>
    /// The work depth
    /// </summary>
    public Workdepth Workdepth { get; set; }

    /// <summary>
    /// Frees nothing: the settings stay readable where they were handed on
    /// </summary>
    public void Dispose()
    {
    }
  }

  /// <summary>
  /// Processes pages with the page analysis and OCR settings it holds
  /// </summary>
  public class CPageProcessing : IDisposable
  {
    /// <summary>
    /// Creates the page processing
    /// </summary>
    /// <param name="argIdrs">the iDRS engine</param>
    public CPageProcessing(CIDRS argIdrs)
    {
    }

    /// <summary>
    /// Whether text recognition runs
    /// </summary>
    public bool RunTextRecognition { get; set; }

    /// <summary>
    /// Whether page analysis runs
    /// </summary>
    public bool RunPageAnalysis { get; set; }

    /// <summary>
    /// The page analysis settings
    /// </summary>
    public CPageAnalysisParams PageAnalysisParams { get; set; }

    /// <summary>
    /// The OCR settings
    /// </summary>
    public COcrPageParams OcrParams { get; set; }

    /// <summary>
    /// Processes a page: records on it the settings it ran with. No text is recognised.
    /// </summary>
    /// <param name="argPage">the page</param>
    public void ProcessPage(CPage argPage)
    {
      string strAnalysis = "off";
      if (RunPageAnalysis)
        strAnalysis = "on (skew detection " + PageAnalysisParams.SkewDetection + ", orientation detection " + OnOff(PageAnalysisParams.DetectOrientation)
          + ", language detection " + OnOff(PageAnalysisParams.DetectLanguage) + ")";
      argPage.ProcessingSettings = "text recognition " + OnOff(RunTextRecognition) + ", page analysis " + strAnalysis
        + ", language " + OcrParams.Context.Language + ", work depth " + OcrParams.Workdepth;
    }

    /// <summary>
    /// Writes a switch as on or off
    /// </summary>
    /// <param name="bValue">the switch</param>
    /// <returns>"on" or "off"</returns>
    private static string OnOff(bool bValue)
    {
      return bValue ? "on" : "off";
    }

    /// <summary>
    /// Frees nothing: there is nothing to free
    /// </summary>
    public void Dispose()
    {
    }
  }
}
