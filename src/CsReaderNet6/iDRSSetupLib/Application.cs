/*
 * Runs an interactive console session that drives OCR through the IDRSNET engine: it creates the
 * engine and one page-processing object, then loops over a main menu until the user enters "7".
 * Preprocessing, recognition, memory and threading choices live in private fields. The Apply
 * methods push those fields into the shared CPageProcessing, while ReadPage and CreateDocument
 * read some of them directly when a document is built. The formatting menu builds a new
 * output-parameters object through one prompt method per format, and Run keeps it until it is
 * replaced. Creating a document loads every page of one or more image files through ReadPage,
 * appends the pages to a CDocument, saves it with the current output parameters and prints
 * accumulated timings.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using iDRSSetupLibNet;
using IDRSNET;

namespace SharpReader16
{
    /// <summary>
    /// Keeps all session settings in mutable instance fields, while engine objects are passed in as
    /// arguments and not stored, so one instance serves one console session at a time.
    /// </summary>
    public class Application
    {
        /// <summary>
        /// Deskew switch: ApplyPageAnalysisParameters maps it to SkewDetection.sdAccuracy or
        /// sdNone, and when it is true it is enough on its own to keep page analysis enabled.
        /// </summary>
        private Boolean m_bDeskew;
        /// <summary>
        /// Read by ReadPage for each image rather than pushed into CPageProcessing, so a change
        /// takes effect on the next image loaded without any Apply call.
        /// </summary>
        private Boolean m_bPerspectiveCorrection;
        /// <summary>
        /// Holds 0, 1 or 2 as set by ChangeMemoryModel; CreateDocument turns it into a
        /// page-collection threshold of 100, 500 or 1000 MiB, and any other value leaves the 1 MiB
        /// base.
        /// </summary>
        private UInt32 m_uiMemoryModel;
        /// <summary>
        /// Worker-thread count entered in ChangeThreadUsage (0 up to the processor count); it is
        /// only copied into CIDRSSetup when CreateDocument starts.
        /// </summary>
        private UInt32 m_uiThreadCount;
        private Boolean m_bDetectTextOrientation;
        /// <summary>
        /// Set by GetPdfParameters and reset to false by InitializeParameters. ReadPage checks it
        /// to decide whether to generate title bookmarks, so choosing a non-PDF format afterwards
        /// leaves its last value in place.
        /// </summary>
        private Boolean m_bCreateBookmarks;
        /// <summary>
        /// Written through a ref argument by the recognition menu (true when the language answer is
        /// empty), and it is one of the three switches that enable page analysis.
        /// </summary>
        private Boolean m_bDetectLanguage;
        /// <summary>
        /// Defaults applied by RestoreParameters; the recognition menu starts from its own local
        /// values instead.
        /// </summary>
        private const Language c_lDefaultLanguage = Language.lEnglish;
        private const Workdepth c_evDefaultWorkdepth = Workdepth.evWorkdepth2;

        /// <summary>
        /// Constructs new console sample
        /// </summary>
        public Application()
        {
        }

        /// <summary>
        /// Executes image recognition
        /// </summary>
        public void Run()
        {
            // This outer handler covers engine errors raised while the engine or page-processing
            // object is created, or by the first RestoreParameters call before the menu appears.
            // Exceptions of other types are not caught.
            try
            {
                // Receive the instance of IDRS engine
                using (CIDRS idrs = new CIDRS())
                {
                    // Initialize the page processing object
                    using (CPageProcessing pageProcessing = new CPageProcessing(idrs))
                    {
                        // Text recognition is switched on once here and no menu option changes it;
                        // RestoreParameters and the Apply methods only replace the analysis and
                        // OCR parameter objects.
                        pageProcessing.RunTextRecognition = true;
                        // Restore parameter to their initial values 
                        this.RestoreParameters(pageProcessing);

                        // Setup the formatting parameters, Default PDF
                        COutputParams outputParameters = new CPdfOutputParams(PdfVersion.pvPdf14, PageDisplay.pdImageOverText);
                        // Main menu loop
                        string option = "";
                        // Repeats until the user reads back "7". Text that matches no case simply
                        // redraws the menu, and the output parameters stay the initial PDF 1.4
                        // image-over-text object until option 4 replaces them.
                        do
                        {
                            option = this.DisplayMenuAndReadOption();

                            // The inner handler reports an engine error from one option and
                            // returns to the menu, so a failed document creation or parameter
                            // change does not end the session.
                            try
                            {
                                switch (option)
                                {
                                    // Create document
                                    case "1":
                                        // Uses the page-processing settings and output parameters
                                        // that are current at this moment; changes made later
                                        // apply only to documents created afterwards.
                                        this.CreateDocument(idrs, pageProcessing, outputParameters);
                                        break;
                                    // change preprocessing parameters
                                    case "2":
                                        // Only the answers are stored here. The next call pushes
                                        // deskew and orientation into pageProcessing, while the
                                        // perspective answer is read later by ReadPage.
                                        this.GetPreprocessingParameters();
                                        this.ApplyPageAnalysisParameters(pageProcessing);
                                        break;
                                    // change recognition parameters
                                    case "3":
                                        // These are starting values only. evWorkdepth is always
                                        // overwritten by the prompt, while lLanguage keeps
                                        // lBrazilian when the language answer is left empty and
                                        // auto-detection is chosen.
                                        Workdepth evWorkdepth = Workdepth.evWorkdepth4;
                                        Language lLanguage = Language.lBrazilian;
                                        // Passing the field by ref lets the prompt write
                                        // m_bDetectLanguage directly, so the page-analysis call
                                        // that follows already sees the new detection choice.
                                        GetRecognitionParameters(ref m_bDetectLanguage, ref lLanguage, ref evWorkdepth);
                                        // Analysis parameters are rebuilt before the OCR
                                        // parameters because language auto-detection is configured
                                        // on the page-analysis side.
                                        this.ApplyPageAnalysisParameters(pageProcessing);
                                        this.ApplyOcrParameters(pageProcessing, lLanguage, evWorkdepth);
                                        break;
                                    // Change formatting parameters
                                    case "4":
                                        // Null comes back for an unlisted format number and also
                                        // when the Text format menu gets an unsupported encoding
                                        // choice.
                                        COutputParams newOutputParameters = this.GetFormattingParameters();
                                        // Keep the old output format parameters when no format was chosen
                                        if (newOutputParameters == null)
                                        {
                                            break;
                                        }
                                        // Dispose of old output format parameters
                                        if (outputParameters != null)
                                        {
                                            // The old object is disposed before the new one takes
                                            // its place, so Run always owns exactly the one
                                            // output-parameters object it holds.
                                            outputParameters.Dispose();
                                        }
                                        outputParameters = newOutputParameters;
                                        break;
                                    // Change threads and memory usage options
                                    case "5":
                                        // Only the memory-model and thread fields change here;
                                        // nothing reaches the engine until the next CreateDocument
                                        // call.
                                        this.GetMemoryAndThreadOptions();
                                        break;
                                    // Restore default image preprocessing and recognition parameters
                                    case "6":
                                        // Resets every field to its default, including memory
                                        // model, thread count and the bookmark flag, then
                                        // reapplies analysis and OCR parameters. The current
                                        // output parameters are left as they are.
                                        this.RestoreParameters(pageProcessing);
                                        break;
                                }
                            }
                            catch (CIDRSException ex)
                            {
                                SampleUtils.ReportException(ex);
                            }
                        }
                        while (option != "7");
                    }
                }
            }
            // Display error information if exception occurred
            catch (CIDRSException ex)
            {
                SampleUtils.ReportException(ex);
            }
        }

        /// <summary>
        /// Prints the main menu and returns the raw choice, which Run compares against the strings
        /// "1" to "7".
        /// </summary>
        private String DisplayMenuAndReadOption()
        {
            SampleUtils.StartConsoleMenu("Main menu");

            Console.WriteLine("(1) Create a document (Process images).");
            Console.WriteLine("(2) Change image pre-processing parameters.");
            Console.WriteLine("(3) Change recognition parameters.");
            Console.WriteLine("(4) Change formatting parameters.");
            Console.WriteLine("(5) Change memory model & multithreading.");
            Console.WriteLine("(6) Restore image pre-processing and recognition parameters to their default values.");
            Console.WriteLine("(7) Exit.");

            Console.WriteLine("Please enter your choice:");
            // Trimming lets input such as " 7 " match the exit option; lower-casing does not
            // change the numeric choices.
            return Console.ReadLine().ToLower().Trim();
        }

        /// <summary>
        /// Default session values: deskew on, detection features off, memory model 1 (500 MiB
        /// threshold) and two document-storage worker threads.
        /// </summary>
        private void InitializeParameters()
        {
            m_bDeskew = true;
            m_bDetectTextOrientation = false;
            m_bDetectLanguage = false;
            m_uiMemoryModel = 1;
            m_uiThreadCount = 2;
            m_bPerspectiveCorrection = false;
            m_bCreateBookmarks = false;
        }

        /// <summary>
        /// Loads one page of an image file, optionally corrects perspective, runs page processing
        /// on it and optionally adds its title bookmarks to the document. The three stopwatches are
        /// shared across calls and accumulate time, and the caller owns and disposes the returned
        /// page.
        /// </summary>
        private CPage ReadPage(CIDRS argIdrs, CImageIO objImageIO, CPageProcessing argPageProcessing, Stopwatch argStopwatchTotal,
            Stopwatch argStopwatchLoad, Stopwatch argStopwatchRead, CDocument argDocument, String strFilePath, UInt32 uiPageIndex)
        {
            // Start counting time for the page
            argStopwatchTotal.Start();
            // Load time covers reading the image from disk plus any perspective correction that
            // follows.
            argStopwatchLoad.Start();

            // Load image from disk
            CImage currentImage = objImageIO.LoadImage(strFilePath, uiPageIndex);

            // Perspective correction changes the loaded image in place before the CPage is built
            // from it, so recognition sees the corrected image.
            if (m_bPerspectiveCorrection)
            {
                using (CImageSource imageSource = new CImageSource(argIdrs))
                {
                    // Corner detection and correction run only when the source is not estimated to
                    // be a scanner; scanned images are passed through unchanged.
                    if (imageSource.EstimateSourceType(strFilePath) != ImageSource.stScanner)
                    {
                        using (CPerspective perspective = new CPerspective(argIdrs))
                        {
                            CPerspectiveCorners corners = perspective.DetectDocumentCorners(currentImage);
                            perspective.CorrectPerspective(currentImage, corners);
                        }
                    }
                }
            }

            // Stop counting loading time
            argStopwatchLoad.Stop();

            // Start counting reading time
            argStopwatchRead.Start();

            // Create page
            CPage page = new CPage(currentImage);

            // Process page
            argPageProcessing.ProcessPage(page);

            // Stop counting reading time
            argStopwatchRead.Stop();

            // Stop counting time
            argStopwatchTotal.Stop();

            // Adding bookmarks to the document
            if (m_bCreateBookmarks)
            {
                // Bookmark generation runs after every stopwatch has stopped, so it is not counted
                // in any timing. Results are appended to the document metadata in page order as
                // each page is read.
                CIDRSObjArray<CPageBookmark> bookmarksResult = CBookmarksOptions.GenerateBookmarks(page.PageContent, "Title", 0);
                for (int i = 0; i < bookmarksResult.Count; i++)
                {
                    argDocument.Metadata.Bookmarks.Add(bookmarksResult[i]);
                }
            }

            // The page is returned after processing; CreateDocument appends it and then disposes
            // it.
            return page;
        }

        //Creates the document and saves it to file by using the iDRS objects
        private void CreateDocument(CIDRS argIdrs, CPageProcessing argPageProcessing, COutputParams argDocumentOutputParameters)
        {
            // All four stopwatches live for one document. Start resumes a stopped Stopwatch, so
            // load and read times add up over every page of every file, and time spent waiting on
            // console input is excluded.
            Stopwatch stopwatchFormatting = new Stopwatch();
            Stopwatch totalTimeStopwatch = new Stopwatch();
            Stopwatch stopwatchLoad = new Stopwatch();
            Stopwatch stopwatchRead = new Stopwatch();

            // A new page collection is created for each document, so storage options set here
            // never carry over between documents.
            CDefaultPageCollection defaultPageCollection = new CDefaultPageCollection(argIdrs, false);
            // The thread count is written to the static CIDRSSetup setting before the document
            // that uses the collection is created.
            CIDRSSetup.DocumentStorageWorkerThreads = m_uiThreadCount;
            // Base unit of one MiB (1,048,576 bytes). For example, model 1 gives 524,288,000 bytes
            // and model 2 gives 1,048,576,000 bytes.
            UInt64 ullMemoryThreshold = 1024 * 1024;
            switch (m_uiMemoryModel)
            {
                // Low memory consumption
                case 0:
                    // Model 0: 100 × 1,048,576 = 104,857,600 bytes.
                    ullMemoryThreshold = ullMemoryThreshold * 100;
                    break;
                // Medium memory consumption
                case 1:
                    ullMemoryThreshold = ullMemoryThreshold * 500;
                    break;
                // High memory consumption
                case 2:
                    ullMemoryThreshold = ullMemoryThreshold * 1000;
                    break;
                // Any model outside 0 to 2 keeps the 1 MiB base as the threshold.
                default:
                    break;
            }
            // The threshold must be set before the collection is given to the CDocument below.
            defaultPageCollection.StorageOptions.MemoryThreshold = ullMemoryThreshold;

            using (CDocument docResult = new CDocument(argIdrs, defaultPageCollection))
            {
                using (CImageIO objImageIO = new CImageIO(argIdrs))
                {
                    String strSourceFilePath = string.Empty;
                    // Each pass asks for one file and appends all of its pages. The loop repeats
                    // while the user agrees to add more, so pages from several files end up in one
                    // document in the order they were entered.
                    do
                    {
                        // Receive input from user values other than default
                        Console.WriteLine("Please enter the path to the image to process");
                        strSourceFilePath = Console.ReadLine().Trim();
                        // Retrieves the number of pages in the specified image file
                        UInt32 srcNumPages = objImageIO.GetPageCount(strSourceFilePath);
                        // Pages are read in index order starting at 0; a file that reports zero
                        // pages adds nothing and prints nothing.
                        for (UInt32 pageIndex = 0; pageIndex < srcNumPages; pageIndex++)
                        {
                            // The CPage is disposed as soon as it has been appended, and the later
                            // save works only from docResult.
                            using (CPage page = this.ReadPage(argIdrs, objImageIO, argPageProcessing, totalTimeStopwatch,
                                stopwatchLoad, stopwatchRead, docResult, strSourceFilePath, pageIndex))
                            {
                                // Add the processed page to the end of the list
                                docResult.Pages.AddTail(page);
                            }
                            // Progress dots start from the second page. A 3-page file prints two
                            // dots and then "3 pages loaded.", while a 1-page file prints neither.
                            if (pageIndex > 0)
                            {
                                Console.Write(".");
                            }
                        }
                        if (srcNumPages > 1)
                        {
                            Console.WriteLine((srcNumPages.ToString()) + " pages loaded.");
                        }
                    }
                    while (SampleUtils.GetAnswerAsBoolean("Do you wish to append new pages to the current document?"));
                }

                // The output path is asked for only after all input files are read; its extension
                // is not checked against the chosen format.
                Console.WriteLine("Please enter the path to the output file: ");
                String strOutputFilePath = Console.ReadLine().Trim();
                Console.WriteLine();
                // Restarting the total stopwatch adds the save time to the accumulated load and
                // read time of every page.
                totalTimeStopwatch.Start();
                stopwatchFormatting.Start();
                using (CDocumentWriter documentWriter = new CDocumentWriter(argIdrs))
                {
                    // The writer uses Run's output-parameters object without taking it over, and
                    // that object is disposed only when option 4 replaces it.
                    documentWriter.OutputParams = argDocumentOutputParameters;
                    documentWriter.Save(strOutputFilePath, docResult);
                }
                stopwatchFormatting.Stop();
                totalTimeStopwatch.Stop();

                // Total time equals the sum of the load, read and formatting intervals, because
                // each of those runs inside a total-time interval.
                SampleUtils.ShowElapsedTime("Total elapsed time", totalTimeStopwatch);
                SampleUtils.ShowElapsedTime("File loading", stopwatchLoad);
                SampleUtils.ShowElapsedTime("Image reading", stopwatchRead);
                SampleUtils.ShowElapsedTime("Formatting", stopwatchFormatting);
            }
        } // End of createDocument

        // Gets the image preprocessing parameters from the console
        private void GetPreprocessingParameters()
        {
            // Stores three yes/no answers. Deskew and orientation only reach the engine through
            // ApplyPageAnalysisParameters, while perspective correction is read by ReadPage.
            SampleUtils.StartConsoleMenu("Preprocessing parameters");
            m_bDeskew = SampleUtils.GetAnswerAsBoolean("Deskew?");
            m_bDetectTextOrientation = SampleUtils.GetAnswerAsBoolean("Detect text orientation?");
            m_bPerspectiveCorrection = SampleUtils.GetAnswerAsBoolean("Correct perspective distortion?");
        }

        private void ApplyPageAnalysisParameters(CPageProcessing objPageProcessing)
        {
            // Page analysis runs when any of orientation detection, language detection or deskew
            // is wanted. With all three off, RunPageAnalysis is set to false and the existing
            // analysis parameters are left untouched.
            Boolean bRunPageAnalysis = m_bDetectTextOrientation || m_bDetectLanguage || m_bDeskew;
            objPageProcessing.RunPageAnalysis = bRunPageAnalysis;

            if (bRunPageAnalysis)
            {
                // A new parameter object is filled from the fields, assigned, and then disposed
                // when the using block ends.
                using (CPageAnalysisParams objPageAnalysisParams = new CPageAnalysisParams())
                {
                    objPageAnalysisParams.DetectOrientation = m_bDetectTextOrientation;
                    // Enable Auto-detection
                    objPageAnalysisParams.DetectLanguage = m_bDetectLanguage;
                    //  Set mode to Accuracy
                    objPageAnalysisParams.SkewDetection = (m_bDeskew ?
                        SkewDetection.sdAccuracy : SkewDetection.sdNone);
                    // Specify the page analysis values
                    objPageProcessing.PageAnalysisParams = objPageAnalysisParams;
                }
            }
        }

        /// <summary>
        /// Builds an OCR context for the given language and page parameters with the given work
        /// depth, assigns them to the page processing, and disposes both objects when the using
        /// blocks end.
        /// </summary>
        private void ApplyOcrParameters(CPageProcessing objPageProcessing, Language lLanguage, Workdepth evWorkdepth)
        {
            // Set language and work depth
            using (COcrContext ocrContext = new COcrContext(lLanguage))
            {
                using (COcrPageParams objOcrPageParams = new COcrPageParams(ocrContext))
                {
                    objOcrPageParams.Workdepth = evWorkdepth;
                    // Specify OCR parameters
                    objPageProcessing.OcrParams = objOcrPageParams;
                }
            }
        }

        /// <param name="bDetectLanguage">[out] Auto-detect language</param>
        /// <param name="lLanguage">[in, out] The selected recognition language</param>
        /// <param name="evWorkdepth">[out] The selected work depth</param>
        private static void GetRecognitionParameters(ref Boolean bDetectLanguage, ref Language lLanguage, ref Workdepth evWorkdepth)
        {
            // Prompts for the recognition language and work depth and writes the results through
            // the ref arguments. An empty answer turns on auto-detection and leaves lLanguage as
            // the caller set it.
            SampleUtils.StartConsoleMenu("Recognition parameters");

            Console.WriteLine("Recognition language:");
            Console.WriteLine("(0) English.");
            Console.WriteLine("(1) German.");
            Console.WriteLine("(2) French.");
            Console.WriteLine("(3) Spanish.");
            Console.WriteLine("(4) Italian.");
            Console.WriteLine("(5) British English.");
            Console.WriteLine("(6) Swedish.");
            Console.WriteLine("(7) Danish.");
            Console.WriteLine("(8) Norwegian.");
            Console.WriteLine("(9) Dutch.");
            Console.WriteLine("(10) Portuguese.");
            Console.WriteLine("(11) Brazilian.");
            Console.WriteLine("(12) Galician.");
            Console.WriteLine("(13) Icelandic.");
            Console.WriteLine("(14) Greek.");
            Console.WriteLine("(47) Japanese - Requires Asian OCR add-on.");
            Console.WriteLine("(48) Korean - Requires Asian OCR add-on.");
            Console.WriteLine("(49) Simplified chinese - Requires Asian OCR add-on.");
            Console.WriteLine("(50) Traditional chinese - Requires Asian OCR add-on.");
            Console.WriteLine("(105) Hebrew - Requires Hebrew OCR add-on.");
            Console.WriteLine("(126) Arabic - Requires Arabic OCR add-on.");
            Console.WriteLine("(127) Farsi - Requires Arabic OCR add-on.");
            Console.WriteLine("(137) Vietnamese.");
            Console.WriteLine("(138) Thai.");
            // The figure printed is the number of values in the Language enumeration, not the
            // number of entries listed above.
            Console.WriteLine("The iDRS is able to recognize up to " + (Enum.GetValues(typeof(Language))).Length + " languages. See our documentation for other language identifiers.");
            Console.WriteLine("In which language do you want the OCR to be processed? (leave empty for autodetection)");
            Boolean bCorrectValue = false;
            // Keeps reading lines until one is empty or parses as an integer. Text such as "abc"
            // or a line of spaces is ignored silently, and the next line is read without printing
            // the prompt again.
            while (!bCorrectValue)
            {
                Int32 iConvertedValue = -1;
                String strOCR = Console.ReadLine();
                // A null read (end of input) counts the same as an empty line and selects
                // auto-detection.
                if (String.IsNullOrEmpty(strOCR))
                {
                    bCorrectValue = true;
                    bDetectLanguage = true;
                }
                else if (Int32.TryParse(strOCR, out iConvertedValue))
                {
                    // Any integer is accepted and cast to Language as it is, including numbers not
                    // shown in the list above.
                    bCorrectValue = true;
                    bDetectLanguage = false;
                    lLanguage = (Language)iConvertedValue;
                }
            }

            Console.WriteLine("");
            Console.WriteLine("The work depth depends on the document quality:");
            Console.WriteLine("- 0 MaximumSpeed - faster processing of well-printed (and scanned) text.\n");
            Console.WriteLine("- 1 FavorSpeedOverAccuracy - slightly favor speed over accuracy\n");
            Console.WriteLine("- 2 Balanced - balanced speed/accuracy\n");
            Console.WriteLine("- 3 FavorAccuracyOverSpeed - slightly favor accuracy over speed\n");
            Console.WriteLine("- 4 MaximumAccuracy - Favor accuracy over speed - slower processing\n");
            // The byte answer is cast straight to Workdepth; the list above describes values 0 to
            // 4.
            evWorkdepth = (Workdepth)SampleUtils.GetAnswerAsByte("Work depth (0-4):");
        }

        /// <summary>
        /// Shows the format list and delegates to one prompt method per format. Numbers outside 0
        /// to 8 match no case and return null, which Run treats as keeping the previous format.
        /// </summary>
        private COutputParams GetFormattingParameters()
        {
            COutputParams objOutputParameters = null;

            SampleUtils.StartConsoleMenu("Formatting parameters");

            Console.WriteLine("(0) DOCX.");
            Console.WriteLine("(1) Text.");
            Console.WriteLine("(2) HTML.");
            Console.WriteLine("(3) OpenDocument Text.");
            Console.WriteLine("(4) RTF.");
            Console.WriteLine("(5) PDF.");
            Console.WriteLine("(6) XLSX.");
            Console.WriteLine("(7) ePUB.");
            Console.WriteLine("(8) PPTX.");


            Int32 outputFormat = SampleUtils.GetAnswerAsInteger("Which format do you want to use?");
            switch (outputFormat)
            {
                // Format numbers 0 to 8 follow the printed list order, so the DOCX entry is
                // handled first.
                case 0:
                    objOutputParameters = this.GetDocxParameters();
                    break;
                // Text Options
                case 1:
                    objOutputParameters = this.GetTextParameters();
                    break;
                //HTML OPTIONS
                case 2:
                    objOutputParameters = this.GetHtmlParameters();
                    break;
                case 3:
                    objOutputParameters = this.GetOpenDocumentTextParameters();
                    break;
                case 4:
                    objOutputParameters = this.GetRtfParameters();
                    break;
                case 5:
                    objOutputParameters = this.GetPdfParameters();
                    break;
                case 6:
                    objOutputParameters = this.GetXLSXParameters();
                    break;
                case 7:
                    objOutputParameters = this.GetEpubParameters();
                    break;
                case 8:
                    objOutputParameters = this.GetPptxParameters();
                    break;
            }
            return objOutputParameters;
        }

        // Setup text format parameters
        private CTextOutputParams GetTextParameters()
        {
            // Returns null for an unsupported encoding, and that null travels through
            // GetFormattingParameters back to Run, which keeps the previous format.
            CTextOutputParams objTextOutputParams = null;

            Console.WriteLine("Text format:");
            Console.WriteLine("(1) UTF-8.");
            Console.WriteLine("(2) UTF-16.");

            Int32 outputEncoding = SampleUtils.GetAnswerAsInteger("Which text format do you want to use?");
            switch (outputEncoding)
            {
                case 1:
                    objTextOutputParams = new CTextOutputParams(CharacterEncoding.ceUTF8);
                    break;
                case 2:
                    objTextOutputParams = new CTextOutputParams(CharacterEncoding.ceUTF16);
                    break;
                // An error message is printed and null is returned early, with no further prompts.
                default:
                    Console.Error.WriteLine("Unsupported choice.");
                    return objTextOutputParams;
            }
            return objTextOutputParams;
        }

        private CEpubOutputParams GetEpubParameters()
        {
            // EPUB output is created with its default settings and asks nothing further.
            CEpubOutputParams objEpubParams = new CEpubOutputParams();

            return objEpubParams;
        }

        private CPptxOutputParams GetPptxParameters()
        {
            Console.WriteLine("Presentation layout:");
            Console.WriteLine("(1) - Standard 4:3 layout");
            Console.WriteLine("(2) - Widescreen 16:9 layout");
            Console.WriteLine("(3) - Fit content layout");

            Int32 answer = SampleUtils.GetAnswerAsInteger("Which presentation layout do you want to use?");
            // Starts from the 4:3 layout, so invalid answers produce 4:3 after the warning.
            SlideSize layout = SlideSize.ssSlideSizeScreen4x3;
            switch (answer)
            {
                case 1:
                    layout = SlideSize.ssSlideSizeScreen4x3;
                    break;
                case 2:
                    layout = SlideSize.ssSlideSizeScreen16x9;
                    break;
                case 3:
                    layout = SlideSize.ssSlideSizeFitContent;
                    break;
                default:
                    Console.WriteLine("Invalid option selected! Using default value - Standard 4:3 layout\n");
                    break;
            }
            CPptxOutputParams objPptxOutputParameters = new CPptxOutputParams(layout);

            Console.WriteLine("JPEG Compression quality:");
            // All image-bearing formats other than PDF share the same JPEG quality prompt and set
            // it on their own JpegCompressionOptions.
            CompressionQuality compressionQuality = this.GetCompressionQuality();
            CJpegCompressionOptions jpegOptions = new CJpegCompressionOptions();
            jpegOptions.CompressionQuality = compressionQuality;
            objPptxOutputParameters.JpegCompressionOptions = jpegOptions;

            return objPptxOutputParameters;
        }

        // Setup XLSX format parameters
        private CXlsxOutputParams GetXLSXParameters()
        {
            // The layout is chosen first because it is a constructor argument of the XLSX
            // parameters.
            SpreadsheetLayout layout = GetSpreadsheetLayout();
            CXlsxOutputParams objXlsxOutputParams = new CXlsxOutputParams(layout);

            Console.WriteLine("JPEG Compression quality:");
            CompressionQuality compressionQuality = this.GetCompressionQuality();
            CJpegCompressionOptions jpegOptions = new CJpegCompressionOptions();
            jpegOptions.CompressionQuality = compressionQuality;
            objXlsxOutputParams.JpegCompressionOptions = jpegOptions;

            return objXlsxOutputParams;
        }

        // Retrieves the page layout from the console
        private SpreadsheetLayout GetSpreadsheetLayout()
        {
            Console.WriteLine("Spreadsheet layout:");
            Console.WriteLine("(1) - Tables only: Create one worksheet for each table detected and link them in a summary sheet. Text outside tables and graphics will not be written");
            Console.WriteLine("(2) - Tables and text: Write detected tables and text outside tables in reading order, without trying to keep the layout of the original image.");
            Console.WriteLine("(3) - Recreate input: Reproduce the layout of the input document as faithfully as possible, using frames for text and graphics to ensure exact positioning.");
            // Starts from the "Recreate input" layout, so any answer other than 1, 2 or 3 falls
            // back to it after the warning.
            SpreadsheetLayout spreadsheetLayout = SpreadsheetLayout.slEditableFrame;
            Int32 iAnswer = SampleUtils.GetAnswerAsInteger("Which spreadsheet layout do you want to use?");
            switch (iAnswer)
            {
                case 1:
                    spreadsheetLayout = SpreadsheetLayout.slTableOnly;
                    break;
                case 2:
                    spreadsheetLayout = SpreadsheetLayout.slTableAndText;
                    break;
                case 3:
                    spreadsheetLayout = SpreadsheetLayout.slEditableFrame;
                    break;
                default:
                    Console.Error.WriteLine("Invalid option selected! Using default value - Recreate input");
                    break;
            }
            return spreadsheetLayout;
        }

        // Setup HTML format parameters
        private CHtmlOutputParams GetHtmlParameters()
        {
            // HTML, ODT, RTF and DOCX pass the same four layouts in the same order, so menu
            // numbers 1 to 4 mean the same layout for each of them.
            List<PageLayout> htmlPageLayout = new List<PageLayout>() { PageLayout.plNoLayout, PageLayout.plPresentationFrame, PageLayout.plEditableFrame, PageLayout.plImageFrame };
            PageLayout layout = this.GetPageLayout(htmlPageLayout);

            CHtmlOutputParams objHtmlOutputParams = new CHtmlOutputParams(layout);

            Console.WriteLine("JPEG Compression quality:");
            CompressionQuality compressionQuality = this.GetCompressionQuality();
            CJpegCompressionOptions jpegOptions = new CJpegCompressionOptions();
            jpegOptions.CompressionQuality = compressionQuality;
            objHtmlOutputParams.JpegCompressionOptions = jpegOptions;

            return objHtmlOutputParams;
        }

        // Setup Open Document format parameters
        private COdtOutputParams GetOpenDocumentTextParameters()
        {
            List<PageLayout> openDocPageLayout = new List<PageLayout>() { PageLayout.plNoLayout, PageLayout.plPresentationFrame, PageLayout.plEditableFrame, PageLayout.plImageFrame };
            PageLayout layout = this.GetPageLayout(openDocPageLayout);
            COdtOutputParams objODTOutputParams = new COdtOutputParams(layout);

            Console.WriteLine("JPEG Compression quality:");
            CompressionQuality compressionQuality = this.GetCompressionQuality();
            CJpegCompressionOptions jpegOptions = new CJpegCompressionOptions();
            jpegOptions.CompressionQuality = compressionQuality;
            objODTOutputParams.JpegCompressionOptions = jpegOptions;

            return objODTOutputParams;
        }

        // Setup Rich Text format parameters
        private CRtfOutputParams GetRtfParameters()
        {
            List<PageLayout> rtfPageLayout = new List<PageLayout>() { PageLayout.plNoLayout, PageLayout.plPresentationFrame, PageLayout.plEditableFrame, PageLayout.plImageFrame };
            PageLayout layout = this.GetPageLayout(rtfPageLayout);

            CRtfOutputParams objRtfOutputParams = new CRtfOutputParams(layout);

            Console.WriteLine("JPEG Compression quality:");
            CompressionQuality compressionQuality = this.GetCompressionQuality();
            CJpegCompressionOptions jpegOptions = new CJpegCompressionOptions();
            jpegOptions.CompressionQuality = compressionQuality;
            objRtfOutputParams.JpegCompressionOptions = jpegOptions;

            return objRtfOutputParams;
        }

        // Setup PDF format parameters
        private CPdfOutputParams GetPdfParameters()
        {
            //Associate the answer with a value from the enumeration
            Dictionary<Int32, PdfVersion> pdfVersionOutput = new Dictionary<Int32,PdfVersion>() {
                    {1, PdfVersion.pvPdf14},
                    {2, PdfVersion.pvPdf14Pdfa1b3u},
                    {3, PdfVersion.pvPdf14Pdfa1a3u},
                    {4, PdfVersion.pvPdf15},
                    {5, PdfVersion.pvPdf16},
                    {6, PdfVersion.pvPdf17},
                    {7, PdfVersion.pvPdf17Pdfa2b},
                    {8, PdfVersion.pvPdf17Pdfa2a},
                    {9, PdfVersion.pvPdf173},
                    {10, PdfVersion.pvPdf175},
                    {11, PdfVersion.pvPdf178},
                    {12, PdfVersion.pvPdf17Pdfa2u},
                    {13, PdfVersion.pvPdf17Pdfa3u}
                };
            Dictionary<Int32, PageDisplay> pdfDisplayType = new Dictionary<Int32, PageDisplay>() {
                    {1, PageDisplay.pdTextAndGraphs},
                    {2, PageDisplay.pdTextOverImage},
                    {3, PageDisplay.pdImageOverText},
                    {4, PageDisplay.pdHyperCompression}
                };

            // Fallbacks: the version stays PDF 1.7 for an unlisted answer, and the display type is
            // overwritten by the switch below.
            PdfVersion eOutputPdfVersion = PdfVersion.pvPdf17;
            PageDisplay objOutputDisplayType = PageDisplay.pdTextAndGraphs;

            Console.WriteLine("PDF versions:");
            Console.WriteLine("(1) PDF 1.4.");
            Console.WriteLine("(2) PDF 1.4 PDF/A-b.");
            Console.WriteLine("(3) PDF 1.4 PDF/A-a.");
            Console.WriteLine("(4) PDF 1.5.");
            Console.WriteLine("(5) PDF 1.6.");
            Console.WriteLine("(6) PDF 1.7.");
            Console.WriteLine("(7) PDF 1.7/A-2b.");
            Console.WriteLine("(8) PDF 1.7/A-2a.");
            Console.WriteLine("(9) PDF 1.7.3.");
            Console.WriteLine("(10) PDF 1.7.5.");
            Console.WriteLine("(11) PDF 1.7.8.");
            Console.WriteLine("(12) PDF 1.7/A-2u.");
            Console.WriteLine("(13) PDF 1.7/A-3u.");

            Int32 pdfOutputVersion = SampleUtils.GetAnswerAsInteger("Which PDF version do you want to use?");
            // Only answers 1 to 13 are mapped. For example, 2 gives pvPdf14Pdfa1b3u, while 14 or 0
            // keeps pvPdf17.
            if (pdfVersionOutput.ContainsKey(pdfOutputVersion))
            {
                eOutputPdfVersion = pdfVersionOutput[pdfOutputVersion];
            }

            Console.WriteLine();

            Console.WriteLine("PDF type:");
            Console.WriteLine("(1) Image over text.");
            Console.WriteLine("(2) Text and graphics.");
            Console.WriteLine("(3) Text over image.");
            Console.WriteLine("(4) Hyper compressed.");

            Int32 pdfOutputType = SampleUtils.GetAnswerAsInteger("Which PDF type do you want to use?");
            // The menu numbers follow the printed list (1 image over text, 2 text and graphics, 3
            // text over image, 4 hyper compressed), and any other answer gives image over text.
            switch (pdfOutputType)
            {
                case 1:
                    objOutputDisplayType = PageDisplay.pdImageOverText;
                    break;
                case 2:
                    objOutputDisplayType = PageDisplay.pdTextAndGraphs;
                    break;
                case 3:
                    objOutputDisplayType = PageDisplay.pdTextOverImage;
                    break;
                case 4:
                    objOutputDisplayType = PageDisplay.pdHyperCompression;
                    break;
                default:
                    objOutputDisplayType = PageDisplay.pdImageOverText;
                    break;
            }
            Console.WriteLine();

            Boolean bShouldEmbedFonts;

            // PDF/A versions require embedded fonts for visible text
            if ((objOutputDisplayType == PageDisplay.pdTextAndGraphs || objOutputDisplayType == PageDisplay.pdTextOverImage)
                    && (eOutputPdfVersion == PdfVersion.pvPdf14Pdfa1b3u || eOutputPdfVersion == PdfVersion.pvPdf14Pdfa1a3u ||
                        eOutputPdfVersion == PdfVersion.pvPdf17Pdfa2a || eOutputPdfVersion == PdfVersion.pvPdf17Pdfa2b ||
                        eOutputPdfVersion == PdfVersion.pvPdf17Pdfa2u || eOutputPdfVersion == PdfVersion.pvPdf17Pdfa3u))
            {
                // For example, version 2 with type 2 (text and graphics) forces embedding without
                // asking, while version 2 with type 1 (image over text) still asks.
                bShouldEmbedFonts = true;
            }
            else
            {
                bShouldEmbedFonts = SampleUtils.GetAnswerAsBoolean("Embed fonts?");
            }

            CPdfOutputParams objPdfOutputParameters = new CPdfOutputParams(eOutputPdfVersion, objOutputDisplayType);
            // Besides setting the bookmark mode, this writes the shared m_bCreateBookmarks field,
            // which makes ReadPage generate title bookmarks for every page read from now on.
            m_bCreateBookmarks = SampleUtils.GetAnswerAsBoolean("Create bookmarks");
            objPdfOutputParameters.BookmarksOptions.BookmarksMode = (m_bCreateBookmarks ? BookmarksMode.bmBookmarksByTitle : BookmarksMode.bmNoBookmarks);
            objPdfOutputParameters.EmbedFonts = bShouldEmbedFonts;

            // PDF/A documents cannot be encrypted
            if (eOutputPdfVersion != PdfVersion.pvPdf14Pdfa1b3u && eOutputPdfVersion != PdfVersion.pvPdf14Pdfa1a3u &&
                eOutputPdfVersion != PdfVersion.pvPdf17Pdfa2a && eOutputPdfVersion != PdfVersion.pvPdf17Pdfa2b
                && eOutputPdfVersion != PdfVersion.pvPdf17Pdfa2u && eOutputPdfVersion != PdfVersion.pvPdf17Pdfa3u)
            {
                // Encryption is offered only for non-PDF/A versions. For the six PDF/A versions
                // listed, EncryptionOptions stays as the constructor left it.
                this.GetEncryptionOptions(objPdfOutputParameters);
            }
            // Hyper compression visible text
            if (objOutputDisplayType == PageDisplay.pdHyperCompression)
            {
                // Hyper compression gets its own compression prompts, and every other display type
                // goes through the ordinary PDF compression prompts.
                this.GetHyperCompressionOptions(objPdfOutputParameters);
            }
            // Any other display type
            else
            {
                this.GetPdfCompressionOptions(objPdfOutputParameters);
            }

            return objPdfOutputParameters;
        }

        /// <summary>
        /// Asks for a page layout and JPEG quality and returns new DOCX parameters built from them.
        /// </summary>
        private CDocxOutputParams GetDocxParameters()
        {
            List<PageLayout> docxPageLayout = new List<PageLayout>() { PageLayout.plNoLayout, PageLayout.plPresentationFrame, PageLayout.plEditableFrame, PageLayout.plImageFrame };
            PageLayout layout = this.GetPageLayout(docxPageLayout);

            CDocxOutputParams objDocxOutputParams = new CDocxOutputParams(layout);

            Console.WriteLine("JPEG Compression quality:");
            CompressionQuality compressionQuality = this.GetCompressionQuality();
            CJpegCompressionOptions jpegOptions = new CJpegCompressionOptions();
            jpegOptions.CompressionQuality = compressionQuality;
            objDocxOutputParams.JpegCompressionOptions = jpegOptions;
            return objDocxOutputParams;
        }
        
        // Retrives image compression quality from the console
        private CompressionQuality GetCompressionQuality()
        {
            // The list order sets the menu numbers: position 1 is cqQ20 and position 9 is cqQ100.
            // The dictionary below only supplies each entry's description.
            List<CompressionQuality> imageCompression = new List<CompressionQuality>() { CompressionQuality.cqQ20, CompressionQuality.cqQ30,
                CompressionQuality.cqQ40, CompressionQuality.cqQ50, CompressionQuality.cqQ60, CompressionQuality.cqQ70,
                CompressionQuality.cqQ80, CompressionQuality.cqQ90, CompressionQuality.cqQ100 };

            Dictionary<CompressionQuality, String> imageCompressionHelpMessages = new Dictionary<CompressionQuality, String>() {
                { CompressionQuality.cqQ20, "Minimal size." },
                { CompressionQuality.cqQ30, "Very small size." },
                { CompressionQuality.cqQ40, "Small size." },
                { CompressionQuality.cqQ50, "Favor size over quality." },
                { CompressionQuality.cqQ60, "Medium." },
                { CompressionQuality.cqQ70, "Favor quality over size." },
                { CompressionQuality.cqQ80, "High quality." },
                { CompressionQuality.cqQ90, "Very high quality." },
                { CompressionQuality.cqQ100,  "Maximal quality." }
            };

            Int32 answer;
            Int32 count = 1;

            Console.WriteLine("Compression quality:");

            foreach (CompressionQuality key in imageCompression)
            {
                Console.WriteLine(String.Format("({0}) {1}", count, imageCompressionHelpMessages[key]));
                count++;
            }

            // The answer is read with bounds 1 and the list size (9).
            answer = SampleUtils.GetAnswerAsInteger("Which compression quality do you want to use?", 1, imageCompression.Count);
            Console.WriteLine();

            // Converts the 1-based answer to an index: answer 5 gives index 4, which is cqQ60.
            return imageCompression[answer - 1];
        }

        // Gets encryption options for PDF format from console
        private void GetEncryptionOptions(CPdfOutputParams argPdfOutputParameters)
        {
            // The menu skips 3. Answer 3, or any other unlisted number, falls to the default case
            // and means no encryption.
            Console.WriteLine("Encryption level:");
            Console.WriteLine("(1) None.");
            Console.WriteLine("(2) Auto.");
            Console.WriteLine("(4) RC4_128.");
            Console.WriteLine("(5) AES_128.");
            


            Int32 iAnswer = SampleUtils.GetAnswerAsInteger("Which encryption level do you want to use?");
            EncryptionAlgorithm eEncryptionLevel;
            switch (iAnswer)
            {
                case 5:
                    eEncryptionLevel = EncryptionAlgorithm.etAes;
                    break;
                case 4:
                    eEncryptionLevel = EncryptionAlgorithm.etRc4_128;
                    break;
                case 2:
                    eEncryptionLevel = EncryptionAlgorithm.etAuto;
                    break;
                case 1:
                default:
                    eEncryptionLevel = EncryptionAlgorithm.etNoCrypt;
                    break;
            }

            Console.WriteLine();

            CEncryptionOptions objEncryptionOptions = new CEncryptionOptions(eEncryptionLevel);
            // Passwords and permissions are asked only when an algorithm was chosen. With no
            // encryption, only the algorithm is set on the options object.
            if (eEncryptionLevel != EncryptionAlgorithm.etNoCrypt)
            {
                PrintPermission ePrintPermission;
                EditPermission eEditPermission;
                Boolean bEnableScreenreader;
                Boolean bEnableCopy;
                String strPassword = "";

                Console.WriteLine("Document open password:");
                // The open password is stored exactly as typed, including an empty or untrimmed
                // string.
                strPassword = Console.ReadLine();
                objEncryptionOptions.UserPassword = strPassword;
                Console.WriteLine();

                Console.WriteLine("Change permissions password:");
                strPassword = Console.ReadLine();
                Console.WriteLine();

                // An empty permissions password skips the permission questions and grants
                // high-resolution printing, every edit except page extraction, screen-reader
                // access and copying.
                if (strPassword == String.Empty)
                {
                    ePrintPermission = PrintPermission.kHighResolutionPrinting;
                    eEditPermission = EditPermission.etAllNoExtract;
                    bEnableScreenreader = bEnableCopy = true;
                }
                else
                {
                    Console.WriteLine("Printing allowed:");
                    Console.WriteLine("(1) None.");
                    Console.WriteLine("(2) Low resolution (150 dpi).");
                    Console.WriteLine("(3) High resolution.");

                    Int32 iPrintingPermissionsAnswer = SampleUtils.GetAnswerAsInteger("Which printing permissions do you want to use?");
                    switch (iPrintingPermissionsAnswer)
                    {
                        case 1:
                            ePrintPermission = PrintPermission.kNoPrinting;
                            break;
                        case 2:
                            ePrintPermission = PrintPermission.kLowResolutionPrinting;
                            break;
                        case 3:
                        default:
                            ePrintPermission = PrintPermission.kHighResolutionPrinting;
                            break;
                    }

                    Console.WriteLine();

                    Console.WriteLine("Changes allowed:");
                    Console.WriteLine("(1) None.");
                    Console.WriteLine("(2) Inserting, deleting and rotating pages.");
                    Console.WriteLine("(3) Filling in form fields and signing existing signature fields.");
                    Console.WriteLine("(4) Commenting, filling in form fields and signing existing signature fields.");
                    Console.WriteLine("(5) Any except extracting pages.");

                    Int32 iWritingsPermissionsAnswer = SampleUtils.GetAnswerAsInteger("Which writings permissions do you want to use?");

                    switch (iWritingsPermissionsAnswer)
                    {
                        case 1:
                            eEditPermission = EditPermission.etNone;
                            break;
                        case 2:
                            eEditPermission = EditPermission.etInsertDeleteRotate;
                            break;
                        case 3:
                            eEditPermission = EditPermission.etFormFillModifySign;
                            break;
                        case 4:
                            eEditPermission = EditPermission.etAnnotateFillModifySign;
                            break;
                        case 5:
                        default:
                            eEditPermission = EditPermission.etAllNoExtract;
                            break;
                    }

                    Console.WriteLine();

                    bEnableCopy = SampleUtils.GetAnswerAsBoolean("Enable copying of text, images and other content?");
                    // When copying is enabled, screen-reader access is granted without asking,
                    // because the second question is only evaluated when bEnableCopy is false.
                    bEnableScreenreader = bEnableCopy || SampleUtils.GetAnswerAsBoolean("Enable text access for screen reader devices (used e.g. by visually impaired poeple)?");
                }

                // The owner password is the second answer, which is an empty string when the
                // default-permissions branch was taken.
                objEncryptionOptions.OwnerPassword = strPassword;
                objEncryptionOptions.PrintPermission = ePrintPermission;
                objEncryptionOptions.EditPermission = eEditPermission;
                objEncryptionOptions.EnableTextAccess = bEnableScreenreader;
                objEncryptionOptions.EnableContentCopy = bEnableCopy;
            }
            // The options object is attached in every case, even when it specifies no encryption.
            argPdfOutputParameters.EncryptionOptions = objEncryptionOptions;
        }

        // Setup iHQC format options
        private void GetHyperCompressionOptions(CPdfOutputParams argPdfOutputParams)
        {
            // Builds the compression options used for hyper-compressed PDF output, then attaches
            // them to the PDF parameters.
            CPdfCompressionOptions jbig2Options = new CPdfCompressionOptions();

            // For the two PDF 1.4 PDF/A versions, the level question is skipped and the bitonal
            // and colour formats keep the CPdfCompressionOptions defaults.
            if (argPdfOutputParams.PdfVersion != PdfVersion.pvPdf14Pdfa1b3u && argPdfOutputParams.PdfVersion != PdfVersion.pvPdf14Pdfa1a3u)
            {
                Console.WriteLine("iHQC compression level:");
                Console.WriteLine("(1) Level III (Acrobat 6.0 and higher)");
                Console.WriteLine("(2) Level I (Acrobat 5.0 and higher)");

                Int32 iCompressionLevel = SampleUtils.GetAnswerAsInteger("Which compression level do you want to use?");
                // Only answer 1 selects embedded JBIG2 with JPEG 2000 colour; any other answer,
                // including invalid ones, selects generic JBIG2 with JPEG RGB.
                if (iCompressionLevel == 1)
                {
                    // JBIG2 Embedded
                    jbig2Options.BitonalFormat = ImageFormat.ifJbig2Embedded;
                    // JPEG 2000
                    jbig2Options.ColorFormat = ImageFormat.ifJpeg2000;
                }
                else
                {
                    // JBIG2 Generic
                    jbig2Options.BitonalFormat = ImageFormat.ifJbig2Generic;
                    jbig2Options.ColorFormat = ImageFormat.ifJPEGRgb;
                }

                Console.WriteLine();
            }

            Console.WriteLine("iHQC Compression quality:");
            CompressionQuality compressionQuality = this.GetCompressionQuality();
            // The quality prompt is asked for every PDF version, including those that skipped the
            // level question.
            jbig2Options.CompressionQuality = compressionQuality; 
            argPdfOutputParams.PdfCompressionOptions = jbig2Options;
        }

        // Setup PDF options
        private void GetPdfCompressionOptions(CPdfOutputParams argPdfOutputParams)
        {
            CPdfCompressionOptions pdfOptions = new CPdfCompressionOptions();
            // Stays false unless the user is asked and agrees, so versions that are never asked
            // keep the default colour format.
            Boolean bIsJpeg2000Enabled = false;

            // JPEG 2000 is supported in PDF version 1.5 and above
            if (argPdfOutputParams.PdfVersion != PdfVersion.pvPdf14 && argPdfOutputParams.PdfVersion != PdfVersion.pvPdf14Pdfa1b3u && argPdfOutputParams.PdfVersion != PdfVersion.pvPdf14Pdfa1a3u)
            {
                // The question is asked for every version except the three PDF 1.4 variants
                // (plain, PDF/A-1b and PDF/A-1a).
                bIsJpeg2000Enabled = SampleUtils.GetAnswerAsBoolean("Use JPEG 2000 ?");
            }
            if (bIsJpeg2000Enabled)
            {
                // Only the colour format changes; the bitonal format keeps its default in both
                // cases.
                pdfOptions.ColorFormat = ImageFormat.ifJpeg2000;
                Console.WriteLine("JPEG 2000 compression quality:");
            }

            CompressionQuality compressionQuality = this.GetCompressionQuality();
            pdfOptions.CompressionQuality = compressionQuality;
            argPdfOutputParams.PdfCompressionOptions = pdfOptions;
        }

        // Retrives the page layout from the console
        private PageLayout GetPageLayout(List<PageLayout> listAvailablePageLayout)
        {
            // Maps each layout to its help text. Every layout a caller passes must have an entry
            // here, otherwise the dictionary lookup below throws.
            Dictionary<PageLayout, String> pageLayoutDictionary = new Dictionary<PageLayout, String>() {
                { PageLayout.plNoLayout, "No layout: Layout of the input pages is not retained, and all elements are written as body text in reading order." },
                { PageLayout.plPresentationFrame, "Flowing layout: Layout of the input pages will be reproduced as closely as possible with body text and page columns, using frames only for elements outside of the text body." },
                { PageLayout.plEditableFrame, "Editable layout: Detected elements will be placed in frames to ensure reproducing exactly the layout of the input document; graphic elements will also be created so that the layout of the page could be easily modified." },
                { PageLayout.plImageFrame, "Exact layout: Detected text will be placed in frames to ensure reproducing exactly the layout of the input document, and the whole input image will be placed as page background to ensure maximum similarity to the input, at the cost of a document less easy to modify." }
            };

            Int32 iAnswer;
            Int32 iCount = 1;

            Console.WriteLine("Layout:");

            // Numbering follows the caller's list order starting at 1, so the list decides which
            // number selects which layout.
            foreach (PageLayout listValue in listAvailablePageLayout)
            {
                Console.WriteLine(String.Format("({0}) {1}", iCount, pageLayoutDictionary[listValue]));
                iCount++;
            }

            iAnswer = SampleUtils.GetAnswerAsInteger("Which layout do you want to use?", 1, listAvailablePageLayout.Count);
            Console.WriteLine();

            // The answer is 1-based: with the usual four-entry list, answer 3 gives index 2, which
            // is plEditableFrame.
            return listAvailablePageLayout[iAnswer - 1];
        }

        // Restores the initial values of the image preprocessing and recognition parameters 
        private void RestoreParameters(CPageProcessing argPageProcessing)
        {
            // The fields must be reset before the Apply calls, because both Apply methods read
            // them to build the new parameter objects.
            this.InitializeParameters();
            this.ApplyPageAnalysisParameters(argPageProcessing);
            // The OCR settings go back to English at work depth 2, whatever language or depth was
            // chosen earlier.
            this.ApplyOcrParameters(argPageProcessing, c_lDefaultLanguage, c_evDefaultWorkdepth);
        }

        // Displays memory/threads console menu
        private void GetMemoryAndThreadOptions()
        {
            // Keeps showing this submenu after each change and returns to the main menu only when
            // option 3 is chosen.
            while (true)
            {
                Console.WriteLine(); // additional newline
                Console.WriteLine("(1) Change memory usage model");
                Console.WriteLine("(2) Change threading behavior");
                Console.WriteLine("(3) Return to main menu");

                // The answer is requested within 1 to 3, and the default case simply redisplays
                // the submenu.
                Int32 iSelectedOption = SampleUtils.GetAnswerAsInteger("Please select an option", 1, 3);
                Console.WriteLine(); // additional newline

                switch (iSelectedOption)
                {
                    case 1:
                        this.ChangeMemoryModel();
                        break;
                    case 2:
                        this.ChangeThreadUsage();
                        break;
                    case 3:
                        return;
                    default:
                        continue;
                }

            }
        }

        //Changes the memory usage model
        private void ChangeMemoryModel()
        {
            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine("iDRS SDK allows the integrators to customize the page container, which contains the recognized data that will be used during the document creation.");
            Console.WriteLine("By default, iDRS SDK is shipped with CDefaultPageCollection that offers the ability to limit its own memory usage.");
            Console.WriteLine("The recognized pages are stored in memory, and when the memory consumption of the collection reaches a certain amount, they are dynamically moved into temporary files.");
            Console.WriteLine("Defining a low threshold allows for the creation of large documents with a reduced memory footprint, at the cost of speed.");
            Console.WriteLine();
            Console.WriteLine("(1) Low (100Mb)");
            Console.WriteLine("(2) Medium (500Mb)");
            Console.WriteLine("(3) High (1Gb)");
            Console.WriteLine("(4) Return to previous menu");
            Console.WriteLine();

            // Options 1 to 3 map to memory models 0 to 2 (for example, option 2 gives model 1,
            // which is 500 MiB), and option 4 leaves the current model unchanged.
            Int32 iSelectedOption = SampleUtils.GetAnswerAsInteger("Please select an option", 1, 4);
            if (iSelectedOption < 4)
            {
                this.m_uiMemoryModel = (UInt32)(iSelectedOption - 1);
            }
            Console.WriteLine();
        }

        //Changes the usage of CPU cores
        private void ChangeThreadUsage()
        {
            // The logical processor count seen by .NET sets the upper bound for the thread prompt
            // below.
            Int32 iCoresCount = Environment.ProcessorCount;

            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine("iDRS SDK allows the integrators to specify the number of threads to use when creating output documents.");
            Console.WriteLine("Please note that setting the thread count to a larger value than the available CPU cores can degrade the overall performance.");
            Console.WriteLine("");
            Console.WriteLine("Your current computer has {0} available cores", iCoresCount);
            Console.WriteLine("Available options:");
            Console.WriteLine("0 - allow iDRS to chose the optimal value for processor usage");
            Console.WriteLine("1 - single thread");
            Console.WriteLine("2 to {0} (or more) threads", iCoresCount);
            // The answer is requested within 0 and the processor count, so an 8-core machine
            // allows 0 to 8. It is stored only as a field and reaches CIDRSSetup at the next
            // document creation.
            this.m_uiThreadCount = (UInt32)SampleUtils.GetAnswerAsInteger("Please enter the desired number of threads", 0, iCoresCount);
        }
    }
}
