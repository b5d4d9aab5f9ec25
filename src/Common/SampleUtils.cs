//---------------------------------------------------------------------
// File: SampleUtils.cs
//
// Summary: Miscellaneous tools used by iDRS API samples.
//
//---------------------------------------------------------------------

using System;
using System.IO;
using System.Diagnostics;
using IDRSNET;

namespace iDRSSetupLibNet
{
  /// <summary>
  /// This class contains utility methods used by most iDRS16 samples.
  /// </summary>
  public class SampleUtils
  {
    /// <summary>
    /// Setup the iDRS16 SDK using a license file
    /// This method is a wrapper around SetupIDRS().
    /// It should be used as a replacement for all calls to CIDRSSetup.Setup().
    /// </summary>
    /// <returns></returns>
    public static int SetupIDRS()
    {
      SampleSetup objSampleSetup = new SampleSetup();
      if (objSampleSetup.SetupIDRS() == true)
        return 0;
      else
        return -1;
    }

    /// <summary>
    /// Show setup intro message
    /// </summary>
    public static void ShowSetupIntroMessage()
    {
      SampleSetup.ShowIntroMessage();
    }

    /// <summary>
    /// Check if the iDRS is setup correctly for the OCR, BARCODE, Document Output and Image File modules.
    /// </summary>
    /// <param name="bCheckOcr">if true, check if the OCR module is ready</param>
    /// <param name="bCheckBarcode">if true, check if the BARCODE module is ready</param>
    /// <param name="bCheckDocumentOutput">if true, check if the DOCUMENT OUTPUT module is ready</param>
    /// <param name="bCheckPrepro">if ture, check if the PREPRO module is ready</param>
    /// <param name="bCheckImageFile">if true, check if the IMAGE FILE module is ready</param>
    /// <returns></returns>
    public static bool IsIDRSEnvironmentReady(bool bCheckOcr, bool bCheckBarcode, bool bCheckDocumentOutput, bool bCheckPrepro, bool bCheckImageFile)
    {
      bool bSetupOk = true;

      try
      {
        if (bCheckOcr == true && IDRSNET.CIDRSSetup.IsModuleReady(IDRSNET.Module.OCR) == false)
        {
          Console.Error.WriteLine("ERROR - This sample requires the OCR module to work.");
          bSetupOk = false;
        }

        if (bCheckBarcode == true && IDRSNET.CIDRSSetup.IsModuleReady(IDRSNET.Module.BARCODE) == false)
        {
          Console.Error.WriteLine("ERROR - This sample requires the BARCODE module to work.");
          bSetupOk = false;
        }

        if (bCheckDocumentOutput == true && IDRSNET.CIDRSSetup.IsModuleReady(IDRSNET.Module.DOCUMENT_OUTPUT) == false)
        {
          Console.Error.WriteLine("ERROR - This sample requires the DOCUMENT_OUTPUT module to work.");
          bSetupOk = false;
        }

        if (bCheckPrepro == true && IDRSNET.CIDRSSetup.IsModuleReady(IDRSNET.Module.PREPRO) == false)
        {
          Console.Error.WriteLine("ERROR - This sample requires the PREPRO module to work.");
          bSetupOk = false;
        }

        if (bCheckImageFile == true && IDRSNET.CIDRSSetup.IsModuleReady(IDRSNET.Module.IMAGE_FORMATS) == false)
        {
          Console.Error.WriteLine("ERROR - This sample requires the IMAGE_FILE module to work.");
          bSetupOk = false;
        }
      }
      catch (IDRSNET.CIDRSException ex)
      {
        bSetupOk = false;
        ReportException(ex);
      }

      return bSetupOk;
    }

    /// <summary>
    /// Unload the iDRS
    /// </summary>
    public static void UnloadIDRS()
    {
      IDRSNET.CIDRSSetup.Unload();
    }

    /// <summary>
    /// Output an iDRS exception as human readable information to the console
    /// </summary>
    /// <param name="argException">the exception to display</param>
    public static void ReportException(IDRSNET.CIDRSException argException)
    {
      Console.Error.WriteLine("An error occured in the iDRS.");
      Console.Error.WriteLine("Source:" + argException.SourceFile);
      Console.Error.WriteLine("Line:" + argException.SourceLine);
      Console.Error.WriteLine("Code:" + argException.ErrorCode);
      switch (argException.ErrorCode)
      {
        case IDRSNET.IDRS_ERROR.FUNCTION_NOT_SUPPORTED_COMBINATION:
          Console.Error.WriteLine("The set of parameters provided is not supported. Please check the parameters.");
          break;
        case IDRSNET.IDRS_ERROR.FILE_LOAD_ERROR:
          Console.Error.WriteLine("Unable to load the specified file. Please check its path.");
          break;
        case IDRSNET.IDRS_ERROR.IMAGE_FORMATS_NOT_READY:
          Console.Error.WriteLine("The Image File module is not ready. Image File module is necessary to load/save JPEG files");
          break;
        case IDRSNET.IDRS_ERROR.ADDON_ASIAN_NOT_READY:
          Console.Error.WriteLine("No Asian OCR add-on is ready.");
          break;
        case IDRSNET.IDRS_ERROR.ADDON_HEBREW_NOT_READY:
          Console.Error.WriteLine("The Hebrew OCR add-on is not ready.");
          break;
        case IDRSNET.IDRS_ERROR.ADDON_ICR_NOT_READY:
          Console.Error.WriteLine("The Hand Write module is not ready.");
          break;
        case IDRSNET.IDRS_ERROR.ADDON_ARABIC_NOT_READY:
          Console.Error.WriteLine("The Arabic OCR add-on is not ready.");
          break;
      }
      Console.Error.WriteLine();
    }

    /// <summary>
    /// Print a paragraph for a console menu.
    /// </summary>
    /// <param name="strTitle">the title to print to the console before the menu</param>
    public static void StartConsoleMenu(string strTitle)
    {
      string strLine = "".PadLeft(strTitle.Length + 4, '*');
      Console.WriteLine(strLine);
      Console.WriteLine("* " + strTitle + " *");
      Console.WriteLine(strLine);
    }

    /// <summary>
    /// Read an answer from the the console and converts it to boolean
    /// </summary>
    /// <param name="strQuestionText">the question to ask before waiting the user answer</param>
    /// <returns>true if the user typed y, false if n</returns>
    public static bool GetAnswerAsBoolean(string strQuestionText)
    {
      string strInput = "";

      Console.WriteLine(strQuestionText + " (y/n):");
      //wait the user to type y or n
      while (strInput.Equals("y") == false && strInput.Equals("n") == false)
        strInput = Console.ReadLine().Trim().ToLower();
      Console.WriteLine("");

      if (strInput.Equals("y"))
        return true;
      else
        return false;
    }

    /// <summary>
    /// Read then return an unsigned byte value from the console
    /// </summary>
    /// <param name="strQuestionText">the question to ask before waiting the user answer</param>
    /// <returns>the unsigned byte value typed in the ocnsole by the used</returns>
    public static byte GetAnswerAsByte(string strQuestionText)
    {
      Console.WriteLine(strQuestionText);
      byte value = (byte)ReadValueFromConsole(byte.MinValue, byte.MaxValue);
      Console.WriteLine();
      return value;
    }

    /// <summary>
    /// Read then return an integer value from the console
    /// </summary>
    /// <param name="strQuestionText">the question to ask before waiting the user answer</param>
    /// <returns>the integer value typed in the ocnsole by the used</returns>
    public static int GetAnswerAsInteger(string strQuestionText)
    {
      Console.WriteLine(strQuestionText);
      int value = ReadValueFromConsole(int.MinValue, int.MaxValue);
      Console.WriteLine("");
      return value;
    }

    /// <summary>
    /// Read then return an integer value from the console
    /// </summary>
    /// <param name="strQuestionText">the question to ask before waiting the user answer</param>
    /// <param name="iMinValue">the minimun value authorized</param>
    /// <param name="iMaxValue">the maximum value authorized</param>
    /// <returns>the integer value typed in the ocnsole by the used</returns>
    public static int GetAnswerAsInteger(string strQuestionText, int iMinValue, int iMaxValue)
    {
      Console.WriteLine(strQuestionText);
      int value = ReadValueFromConsole(iMinValue, iMaxValue);
      Console.WriteLine("");
      return value;
    }

    /// <summary>
    /// Read then return an unsigned integer value from the console
    /// </summary>
    /// <param name="strQuestionText">the question to ask before waiting the user answer</param>
    /// <returns>the unsigned integer value typed in the ocnsole by the used</returns>
    public static uint GetAnswerAsUInteger(string strQuestionText)
    {
      Console.WriteLine(strQuestionText);
      uint uiValue = ReadValueFromConsole(uint.MinValue, uint.MaxValue);
      Console.WriteLine("");
      return uiValue;
    }

    /// <summary>
    /// Read then return a value from the console
    /// </summary>
    /// <param name="iMinValue">the minimum value</param>
    /// <param name="iMaxValue">the maximum value</param>
    /// <returns>the value type by the user in the console</returns>
    public static int ReadValueFromConsole(int iMinValue, int iMaxValue)
    {
      bool bSuccessfullyRead = false;
      int iValue = -1;

      //wait for a correct value (in the correct range) to be typed in the console (E.g: no letters)
      while (bSuccessfullyRead == false)
      {
        if ((int.TryParse(Console.ReadLine(), out iValue)) && (iMinValue <= iValue) && (iValue <= iMaxValue))
          bSuccessfullyRead = true;
      }

      return iValue;
    }

    /// <summary>
    /// Read then return a value from the console
    /// </summary>
    /// <param name="uiMinValue">the minimum value</param>
    /// <param name="uiMaxValue">the maximum value</param>
    /// <returns>the value typed by the user in the console</returns>
    public static uint ReadValueFromConsole(uint uiMinValue, uint uiMaxValue)
    {
      bool bSuccessfullyRead = false;
      uint uiValue = 0;

      //wait for a correct value (in the correct range) to be typed in the console (E.g: no letters)
      while (bSuccessfullyRead == false)
      {
        if ((uint.TryParse(Console.ReadLine(), out uiValue)) && (uiMinValue <= uiValue) && (uiValue <= uiMaxValue))
          bSuccessfullyRead = true;
      }

      return uiValue;
    }

    /// <summary>
    /// Display the time elapsed since the start of a timer
    /// </summary>
    /// <param name="strLabel">the label display in front of the "milliseconds elapsed"</param>
    /// <param name="argStopWatch">the stopwatch</param>
    public static void ShowElapsedTime(string strLabel, Stopwatch argStopWatch)
    {
      long   time  = argStopWatch.ElapsedMilliseconds;
      int    iMin  = (int) (time / (60 * 1000));
      int    iSec  = (int) (time / 1000 % 60);
      int    iMsec = (int) (time % 1000);

      Console.WriteLine($"{strLabel}: {iMin}m {iSec}s {iMsec}ms");
    }
  }
}
