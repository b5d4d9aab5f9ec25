//---------------------------------------------------------------------
// File: SampleSetup.cs
//
// Summary: Sample iDRS Setup engine from a configuration file.
//
//---------------------------------------------------------------------

using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using IDRSNET;

namespace iDRSSetupLibNet
{
  /// <summary>
  ///   This class is an example of how to setup the iDRS16 SDK.
  /// </summary>
  public class SampleSetup
  {
    /// <summary>
    ///  Number of extension that can be supported by Prepro add-on
    /// </summary>
    private const int      iPreproExtensionCount = 1;
    /// <summary>
    ///  Number of extension that can be supported by Barcode add-on
    /// </summary>
    private const int      iBarcodeExtensionCount = 2;
    /// <summary>
    /// Number of extension that can be supported by OCR add-on
    /// </summary>
    private const int      iOcrExtensionCount = 5;
    /// <summary>
    /// Number of extension that can be supported by Document Output add-on
    /// </summary>
    private const int      iDocumentOutputExtensionCount = 1;
    /// <summary>
    ///Number of extension that can be supported by Document Image File add-on
    /// </summary>
    private const int      iImageFileExtensionCount = 1;
    /// <summary>
    /// Max size for the License string
    /// </summary>
    private const int      iLicenseMaxSize = 2048;
    /// <summary>
    /// Maximum length of a file path
    /// </summary>
    private const int      iMaxPathLength = 260;

    #region Members

    /// <summary>
    ///  License of the OCR Module
    /// </summary>
    private CIDRSLicense   m_objLicenseOcr;
    /// <summary>
    /// License of the Barcode Module
    /// </summary>
    private CIDRSLicense   m_objLicenseBarcode;
    /// <summary>
    /// License of the Prepro Module
    /// </summary>
    private CIDRSLicense   m_objLicensePrepro;
    /// <summary>
    /// License of the Document Output Module
    /// </summary>
    private CIDRSLicense   m_objLicenseDocumentOutput;
    /// <summary>
    /// License of the Document Image Module
    /// </summary>
    private CIDRSLicense   m_objLicenseImageFile;
    /// <summary>
    ///  Bool for windows Ocr module enabling
    /// </summary>
    private bool           m_bLoadOcr;
    /// <summary>
    /// Bool for Barcode module enabling
    /// </summary>
    private bool           m_bLoadBCode;
    /// <summary>
    /// Bool for Prepro module enabling
    /// </summary>
    private bool           m_bLoadPrepro;
    /// <summary>
    /// Bool for Document Output module enabling
    /// </summary>
    private bool           m_bLoadDocumentOutput;
    /// <summary>
    /// Bool for Document Output Lite module enabling
    /// </summary>
    private bool    m_bLoadDocumentOutputLite;
    /// <summary>
    /// Bool for Image File module enabling
    /// </summary>
    private bool           m_bLoadImageFile;
    /// <summary>
    /// License Type: Eval or Commercial, whatever license key you have
    /// </summary>
    private LicenseType    m_ltLicenseType;

    #endregion

    #region Setup Functions

    /// <summary>
    /// Setup the iDRS16 SDK
    /// </summary>
    /// <returns></returns>
    public bool SetupIDRS()
    {
      Dictionary<Module, string>    xModuleLicenses = new Dictionary<Module, string>();
      Dictionary<Extension, string> xExtensionLicenses = new Dictionary<Extension, string>();

      ShowIntroMessage();
      Console.WriteLine("Checking iDRS licenses:");
      if (IsTheLicenseFileAvailable() == true && ParseLicenseFile(ref xModuleLicenses, ref xExtensionLicenses) == true && SetupModules(ref xModuleLicenses, ref xExtensionLicenses) == true)
      {
        Console.WriteLine("\niDRS setup completed.\n");
        return true;
      }
      else
      {
        Console.WriteLine("Unable to setup the iDRS.\n");
        return false;
      }
    }

    /// <summary>
    /// Check if the license File is in the directory
    /// </summary>
    /// <returns></returns>
    private bool IsTheLicenseFileAvailable()
    {
      //check for the licenses.txt in the same directory
      if (File.Exists("licenses.txt"))
      {
        Console.WriteLine("  - licenses.txt located");
        return true;
      }
      else
      {
        Console.WriteLine("  - Unable to find/open licenses.txt");
        return false;
      }
    }

    /// <summary>
    /// Parse the license file and set the license for each Module
    /// </summary>
    /// <param name="xModuleLicenses">the Dictionary containing the modules with their licenses</param>
    /// <param name="xExtensionLicenses">the Dictionary containing the extensions with their licenses</param>
    private bool ParseLicenseFile(ref Dictionary<Module, string> xModuleLicenses, ref Dictionary<Extension, string> xExtensionLicenses)
    {
      List<string> strListLicenses = new List<string>();
      int          iSignature = 0;

      //put all licenses in the list
      foreach (string strLine in File.ReadLines("licenses.txt"))
        strListLicenses.Add(strLine);

      Console.WriteLine("  - licenses found: " + strListLicenses.Count.ToString());
      //set what module is enabled
      foreach (string strLicense in strListLicenses)
      {
        if (strLicense.Contains("IDRS_TRIAL_OCR_HEBREW") || strLicense.Contains("IDRS_OCR_HEBREW") || strLicense.Contains(".OcrHebrew."))
          xExtensionLicenses.Add(Extension.OCR_HEBREW, strLicense);
        else if (strLicense.Contains("IDRS_TRIAL_OCR_ICR") || strLicense.Contains("IDRS_OCR_ICR") || strLicense.Contains(".OcrHandwritten."))
          xExtensionLicenses.Add(Extension.OCR_ICR, strLicense);
        else if (strLicense.Contains("IDRS_TRIAL_OCR_ARABIC") || strLicense.Contains("IDRS_OCR_ARABIC") || strLicense.Contains(".OcrArabic."))
          xExtensionLicenses.Add(Extension.OCR_ARABIC, strLicense);
        else if (strLicense.Contains("IDRS_TRIAL_OCR_ASIAN2") || strLicense.Contains("IDRS_OCR_ASIAN2"))
        {
          if (!xExtensionLicenses.ContainsKey(Extension.OCR_ASIAN_EXTRA))//don't replace Asian Extra if it is already set, they are compatible
            xExtensionLicenses.Add(Extension.OCR_ASIAN_EXTRA, strLicense);
        }
        else if (strLicense.Contains("IDRS_TRIAL_OCR_ASIAN_EXTRA") || strLicense.Contains("IDRS_OCR_ASIAN_EXTRA") || strLicense.Contains(".OcrAsianExtra."))
        {
          if (!xExtensionLicenses.ContainsKey(Extension.OCR_ASIAN_EXTRA))//don't replace Asian Extra if it is already set, they are compatible
            xExtensionLicenses.Add(Extension.OCR_ASIAN_EXTRA, strLicense);
        }
        else if (strLicense.Contains("IDRS_TRIAL_MOBILE_CAPTURE") || strLicense.Contains("IDRS_MOBILE_CAPTURE") || strLicense.Contains(".PreproCameraImage."))
          xExtensionLicenses.Add(Extension.PREPRO_MOBILE_CAPTURE, strLicense);
        else if (strLicense.Contains("IDRS_TRIAL_DOCUMENT_OUTPUT_IHQC") || strLicense.Contains("IDRS_DOCUMENT_OUTPUT_IHQC") || strLicense.Contains(".DocumentOutputHyperCompression."))
          xExtensionLicenses.Add(Extension.DOCUMENT_OUTPUT_IHQC, strLicense);
        else if (strLicense.Contains("IDRS_TRIAL_PDF417") || strLicense.Contains("IDRS_PDF417")
          || strLicense.Contains("IDRS_TRIAL_QRCODE") || strLicense.Contains("IDRS_QRCODE")
          || strLicense.Contains("IDRS_TRIAL_DATAMATRIX") || strLicense.Contains("IDRS_DATAMATRIX")
          || strLicense.Contains("IDRS_TRIAL_BARCODE_2D") || strLicense.Contains("IDRS_BARCODE_2D") || strLicense.Contains(".Barcode2D."))
        {
          if (!xExtensionLicenses.ContainsKey(Extension.BARCODE_2D)) //avoid multiple setting, they are compatible
            xExtensionLicenses.Add(Extension.BARCODE_2D, strLicense);
        }
        else if (strLicense.Contains("IDRS_TRIAL_ENGINE_EVO_I") || strLicense.Contains("IDRS_ENGINE_EVO_I")
          || strLicense.Contains("IDRS_TRIAL_BARCODE_EVOI") || strLicense.Contains("IDRS_BARCODE_EVOI") || strLicense.Contains(".BarcodeAdvanced."))
        {
          if (!xExtensionLicenses.ContainsKey(Extension.ENGINE_EVO_I)) //avoid multiple setting
            xExtensionLicenses.Add(Extension.ENGINE_EVO_I, strLicense);
        }
        else if (strLicense.Contains("IDRS_TRIAL_IMAGE_FILE_PDF") || strLicense.Contains("IDRS_IMAGE_FILE_PDF")
          || strLicense.Contains("IDRS_TRIAL_IMAGEFORMATS_PDF") || strLicense.Contains("IDRS_IMAGEFORMATS_PDF") || strLicense.Contains(".ImageFormatsPdfInput."))
        {
          if (!xExtensionLicenses.ContainsKey(Extension.IMAGE_FORMATS_PDF_INPUT)) //avoid multiple setting, they are compatible
            xExtensionLicenses.Add(Extension.IMAGE_FORMATS_PDF_INPUT, strLicense);
        }
        else if (strLicense.Contains("IDRS_TRIAL_OCR_ASIAN") || strLicense.Contains("IDRS_OCR_ASIAN")
          || strLicense.Contains("IDRS_TRIAL_OCR_BANKF") || strLicense.Contains("IDRS_OCR_BANKF")
          || strLicense.Contains("IDRS_TRIAL_DOCUMENT_OUTPUT_JPEG2000") || strLicense.Contains("IDRS_DOCUMENT_OUTPUT_JPEG2000")
          || strLicense.Contains("IDRS_TRIAL_IMAGE_FILE_JBIG2") || strLicense.Contains("IDRS_IMAGE_FILE_JBIG2")
          || strLicense.Contains("IDRS_TRIAL_IMAGE_FILE_JPEG2000") || strLicense.Contains("IDRS_IMAGE_FILE_JPEG2000")
          || strLicense.Contains("OCR_JAPANESE_ADVANCED"))
          iSignature++; //signatures are no longer enabled
        else if (strLicense.Contains("IDRS_TRIAL_OCR") || strLicense.Contains("IDRS_OCR") || strLicense.Contains(".Ocr."))
          xModuleLicenses.Add(Module.OCR, strLicense);
        else if (strLicense.Contains("IDRS_TRIAL_PREPRO") || strLicense.Contains("IDRS_PREPRO") || strLicense.Contains(".Prepro."))
          xModuleLicenses.Add(Module.PREPRO, strLicense);
        else if (strLicense.Contains("IDRS_TRIAL_DOCUMENT_OUTPUT") || strLicense.Contains("IDRS_DOCUMENT_OUTPUT") || strLicense.Contains(".DocumentOutput."))
          xModuleLicenses.Add(Module.DOCUMENT_OUTPUT, strLicense);
        else if (strLicense.Contains("IDRS_TRIAL_BCODE") || strLicense.Contains("IDRS_BCODE"))
          xModuleLicenses.Add(Module.BARCODE, strLicense);
        else if (strLicense.Contains("IDRS_TRIAL_IMAGE_FILE") || strLicense.Contains("IDRS_IMAGE_FILE"))
          xModuleLicenses.Add(Module.IMAGE_FORMATS, strLicense);
        else if (strLicense.Contains("IDRS_TRIAL_BARCODE") || strLicense.Contains("IDRS_BARCODE") || strLicense.Contains(".Barcode."))
          xModuleLicenses.Add(Module.BARCODE, strLicense);
        else if (strLicense.Contains("IDRS_TRIAL_IMAGEFORMATS") || strLicense.Contains("IDRS_IMAGEFORMATS") || strLicense.Contains(".ImageFormats."))
          xModuleLicenses.Add(Module.IMAGE_FORMATS, strLicense);
        else
          iSignature++; //signatures are no longer enabled
      }

      Console.WriteLine("  - licenses checked\n");
      return true;
    }

    /// <summary>
    /// Setup the iDRS16 modules according to the specified configuration
    /// </summary>
    /// <param name="xModuleLicenses">the Dictionary containing the modules with their licenses</param>
    /// <param name="xExtensionLicenses">the Dictionary containing the extensions with their licenses</param>
    /// <returns></returns>
    private bool SetupModules(ref Dictionary<Module, string> xModuleLicenses, ref Dictionary<Extension, string> xExtensionLicenses)
    {
      string strModule = "";

      Console.WriteLine("Loading iDRS modules:");
      try
      {
        // ------------------------
        // Setup & load OCR module
        // ------------------------
        if (xModuleLicenses.ContainsKey(Module.OCR))
        {
          strModule = "OCR";
          Console.WriteLine("  - " + strModule);
          m_objLicenseOcr = new CIDRSLicense(Module.OCR, LicenseType.COMMERCIAL, xModuleLicenses[Module.OCR]);
          if (xExtensionLicenses.ContainsKey(Extension.OCR_HEBREW))
            m_objLicenseOcr.EnableExtension(Extension.OCR_HEBREW, xExtensionLicenses[Extension.OCR_HEBREW]);
          if (xExtensionLicenses.ContainsKey(Extension.OCR_ICR))
            m_objLicenseOcr.EnableExtension(Extension.OCR_ICR, xExtensionLicenses[Extension.OCR_ICR]);
          if (xExtensionLicenses.ContainsKey(Extension.OCR_ARABIC))
            m_objLicenseOcr.EnableExtension(Extension.OCR_ARABIC, xExtensionLicenses[Extension.OCR_ARABIC]);
          if (xExtensionLicenses.ContainsKey(Extension.OCR_ASIAN_EXTRA))
            m_objLicenseOcr.EnableExtension(Extension.OCR_ASIAN_EXTRA, xExtensionLicenses[Extension.OCR_ASIAN_EXTRA]);

          if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
          {
            Console.WriteLine("    - macOS detected");
            CIDRSSetup.ResourcesPath = "";//pick up the default resource path on mac OS (which is contained in the Bundle)
          }
          else //Windows or Linux
          {
            string dirPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string resourcesPath1 = Path.Combine(Directory.GetParent(dirPath).ToString(), "resources");
            string resourcesPath2 = Path.Combine(dirPath, "resources");
            if (File.Exists(Path.Combine(resourcesPath1, "eng.ilex")))
            {
              CIDRSSetup.ResourcesPath = resourcesPath1;
              Console.WriteLine("    - Resources directory detected");
            }
            else if (File.Exists(Path.Combine(resourcesPath2, "eng.ilex")))
            {
              CIDRSSetup.ResourcesPath = resourcesPath2;
              Console.WriteLine("    - Resources directory detected");
            }
            else //the resource path has to be entered by the user
            {
              string strLexiconData = "";
              while (strLexiconData != "y")
              {
                Console.WriteLine("\nThe path to the resources directory could not be set automatically.");
                Console.WriteLine("Please enter the path to the OCR resource directory (the directory containing the .ilex files)");
                strLexiconData = Console.ReadLine().Trim();
                Console.WriteLine("");
                CIDRSSetup.ResourcesPath = strLexiconData;
                strLexiconData = Path.Combine(CIDRSSetup.ResourcesPath, "eng.ilex");
                if (!File.Exists(strLexiconData))
                {
                  Console.WriteLine("\tWARNING - The english lexicon file " + strLexiconData + " does not exist.\n");
                  Console.WriteLine("Maybe you made a mistake when typing the path to the OCR resource directory.");
                  Console.WriteLine("Double check the path to the OCR resource directory.");
                  Console.WriteLine("Do you want to continue anyway with the current path entered (y/n)?");
                  strLexiconData = Console.ReadLine().Trim().ToLower();
                  Console.WriteLine("");
                }
                else
                {
                  strLexiconData = "y";
                }
              }
            }
          }
          CIDRSSetup.SetupModule(m_objLicenseOcr);
        }

        // ------------------------
        // Setup & load Barcode module
        // ------------------------
        if (xModuleLicenses.ContainsKey(Module.BARCODE))
        {
          strModule = "BARCODE";
          Console.WriteLine("  - " + strModule);
          m_objLicenseBarcode = new CIDRSLicense(Module.BARCODE, LicenseType.COMMERCIAL, xModuleLicenses[Module.BARCODE]);
          if (xExtensionLicenses.ContainsKey(Extension.BARCODE_2D))
            m_objLicenseBarcode.EnableExtension(Extension.BARCODE_2D, xExtensionLicenses[Extension.BARCODE_2D]);
          if (xExtensionLicenses.ContainsKey(Extension.ENGINE_EVO_I))
            m_objLicenseBarcode.EnableExtension(Extension.ENGINE_EVO_I, xExtensionLicenses[Extension.ENGINE_EVO_I]);
          CIDRSSetup.SetupModule(m_objLicenseBarcode);
        }

        // ------------------------
        // Setup & load prepro module
        // ------------------------
        if (xModuleLicenses.ContainsKey(Module.PREPRO))
        {
          strModule = "PREPRO";
          Console.WriteLine("  - " + strModule);
          m_objLicensePrepro = new CIDRSLicense(Module.PREPRO, LicenseType.COMMERCIAL, xModuleLicenses[Module.PREPRO]);
          if (xExtensionLicenses.ContainsKey(Extension.PREPRO_MOBILE_CAPTURE))
            m_objLicensePrepro.EnableExtension(Extension.PREPRO_MOBILE_CAPTURE, xExtensionLicenses[Extension.PREPRO_MOBILE_CAPTURE]);
          CIDRSSetup.SetupModule(m_objLicensePrepro);
        }

        // ------------------------
        // Setup & load document output module
        // ------------------------
        if (xModuleLicenses.ContainsKey(Module.DOCUMENT_OUTPUT))
        {
          strModule = "DOCUMENT OUTPUT";
          Console.WriteLine("  - " + strModule);
          m_objLicenseDocumentOutput = new CIDRSLicense(Module.DOCUMENT_OUTPUT, LicenseType.COMMERCIAL, xModuleLicenses[Module.DOCUMENT_OUTPUT]);
          if (xExtensionLicenses.ContainsKey(Extension.DOCUMENT_OUTPUT_IHQC))
            m_objLicenseDocumentOutput.EnableExtension(Extension.DOCUMENT_OUTPUT_IHQC, xExtensionLicenses[Extension.DOCUMENT_OUTPUT_IHQC]);
          CIDRSSetup.SetupModule(m_objLicenseDocumentOutput);
        }

        // ------------------------
        // Setup & load Document Image Module
        // ------------------------
        if (xModuleLicenses.ContainsKey(Module.IMAGE_FORMATS))
        {
          strModule = "IMAGE FORMATS";
          Console.WriteLine("  - " + strModule);
          m_objLicenseImageFile = new CIDRSLicense(Module.IMAGE_FORMATS, LicenseType.COMMERCIAL, xModuleLicenses[Module.IMAGE_FORMATS]);
          if (xExtensionLicenses.ContainsKey(Extension.IMAGE_FORMATS_PDF_INPUT))
            m_objLicenseImageFile.EnableExtension(Extension.IMAGE_FORMATS_PDF_INPUT, xExtensionLicenses[Extension.IMAGE_FORMATS_PDF_INPUT]);
          CIDRSSetup.SetupModule(m_objLicenseImageFile);
        }

        return true;
      }
      catch (CIDRSException ex)
      {
        Console.WriteLine("An error occured during iDRS setup.");
        Console.WriteLine("Source: " + ex.SourceFile);
        Console.WriteLine("Line: " + ex.SourceLine);
        Console.WriteLine("Code: " + (uint)ex.ErrorCode);
        string strErrorMessage = "ERROR - Setting up " + strModule + " failed.";
        switch (ex.ErrorCode)
        {
          case IDRSNET.IDRS_ERROR.OCR_EVALUATION_EXPIRED: // & IDRS_BARCODE_EVALUATION_EXPIRED & IDRS_PREPRO_EVALUATION_EXPIRED
            strErrorMessage += " Temporary license expired.";
            break;
          case IDRSNET.IDRS_ERROR.OCR_LICENSE_FILE_ERROR:
            strErrorMessage += " Please check your software keys for the OCR module.";
            break;
          case IDRSNET.IDRS_ERROR.BARCODE_LICENSE_FILE_ERROR:
            strErrorMessage += " Please check your software keys for the BARCODE module.";
            break;
          case IDRSNET.IDRS_ERROR.PREPRO_LICENSE_FILE_ERROR:
            strErrorMessage += " Please check your software keys for the PRE-PROCESSING module.";
            break;
          case IDRSNET.IDRS_ERROR.DOCUMENT_OUTPUT_LICENSE_FILE_ERROR:
            strErrorMessage += " Please check your software keys for the DOCUMENT_OUTPUT module.";
            break;
          case IDRSNET.IDRS_ERROR.IMAGE_FORMATS_LICENSE_FILE_ERROR:
            strErrorMessage += " Please check your software keys for the IMAGE_FILE module.";
            break;
          default:
            strErrorMessage += " Please check your settings and your license type.";
            break;
        }
        Console.WriteLine(strErrorMessage);
        Console.WriteLine("Press any key to continue ...");
        Console.Read();

        // Unload iDRS and exit
        IDRSNET.CIDRSSetup.Unload();
        return false;
      }
    }
    #endregion

    #region Helpers

    /// <summary>
    /// Show the intro message
    /// </summary>
    public static void ShowIntroMessage()
    {
      Console.WriteLine();
      Console.WriteLine("Setup iDRS16 SDK environment\n");
      Console.WriteLine("The CSampleSetup class is an example how to setup the iDRS16 SDK.");
      Console.WriteLine("The full source code is available in the SampleSetup.cs file located in folder samples\\dotnet\\Common.");
      Console.WriteLine();
    }

    /// <summary>
    /// Show the setup message
    /// </summary>
    /// <param name="strConfigFile">the name of the config file containing all the licenses to set the iDRS</param>
    private void ShowSetupMessage(string strConfigFile)
    {
      Console.WriteLine("iDRS is composed of many different modules, modular to your project requirements.");
      Console.WriteLine("During this step of the sample application, you will be asked all the information needed to setup the iDRS:");
      Console.WriteLine("- your license type");
      Console.WriteLine("- the modules and the extensions you want to load");
      Console.WriteLine("- the corresponding software keys");
      Console.WriteLine();
      Console.WriteLine("At the end of the application, if SetupIDRS succeeds, the application will propose you to save the settings to the " + strConfigFile + " file.");
      Console.WriteLine("So the next time you run a sample you won't have to re-enter these information.");
      Console.WriteLine();
    }

    /// <summary>
    /// Enable an extension for the specified module
    /// </summary>
    /// <param name="module">the module</param>
    /// <param name="extension">the extension</param>
    /// <param name="strLicense">the license</param>
    private void EnableExtension(Module module, Extension extension, string strLicense)
    {
      CIDRSLicense objLicense = null;

      switch (module)
      {
        case Module.BARCODE:
          objLicense = m_objLicenseBarcode;
          break;
        case Module.DOCUMENT_OUTPUT:
          objLicense = m_objLicenseDocumentOutput;
          break;
        case Module.IMAGE_FORMATS:
          objLicense = m_objLicenseImageFile;
          break;
        case Module.OCR:
          objLicense = m_objLicenseOcr;
          break;
        case Module.PREPRO:
          objLicense = m_objLicensePrepro;
          break;
      }

      //the license is null if the module has not been set up
      if (objLicense != null)
      {
        objLicense.EnableExtension(extension, strLicense);
      }
    }

    #endregion
  }
}
