//---------------------------------------------------------------------
// File: Errors.cs
//
// Summary: Stand-in for the iDRS 16 SDK (IDRSNET): the iDRS error codes
//          and the exception that carries them. The real IDRSNET
//          assembly replaces it.
//
//---------------------------------------------------------------------

using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace IDRSNET
{
  /// <summary>
  /// The iDRS error codes
  /// </summary>
  public enum IDRS_ERROR : uint
  {
    OCR_EVALUATION_EXPIRED = 1,
    OCR_LICENSE_FILE_ERROR,
    BARCODE_LICENSE_FILE_ERROR,
    PREPRO_LICENSE_FILE_ERROR,
    DOCUMENT_OUTPUT_LICENSE_FILE_ERROR,
    IMAGE_FORMATS_LICENSE_FILE_ERROR,
    FUNCTION_NOT_SUPPORTED_COMBINATION,
    FILE_LOAD_ERROR,
    IMAGE_FORMATS_NOT_READY,
    ADDON_ASIAN_NOT_READY,
    ADDON_HEBREW_NOT_READY,
    ADDON_ICR_NOT_READY,
    ADDON_ARABIC_NOT_READY
  }

  /// <summary>
  /// A failure reported by the iDRS, with its code and where it was thrown
  /// </summary>
  public class CIDRSException : Exception
  {
    /// <summary>
    /// Creates the exception for an error code, at the caller's place in the stand-in
    /// </summary>
    /// <param name="argErrorCode">the error code</param>
    /// <param name="strSourceFile">the file that throws, filled in by the compiler</param>
    /// <param name="iSourceLine">the line that throws, filled in by the compiler</param>
    internal CIDRSException(IDRS_ERROR argErrorCode, [CallerFilePath] string strSourceFile = "", [CallerLineNumber] int iSourceLine = 0)
      : base(argErrorCode.ToString())
    {
      ErrorCode = argErrorCode;
      SourceFile = Path.GetFileName(strSourceFile);
      SourceLine = iSourceLine;
    }

    /// <summary>
    /// The error code
    /// </summary>
    public IDRS_ERROR ErrorCode { get; }

    /// <summary>
    /// The source file that threw the exception
    /// </summary>
    public string SourceFile { get; }

    /// <summary>
    /// The source line that threw the exception
    /// </summary>
    public int SourceLine { get; }
  }
}
