//---------------------------------------------------------------------
// File: Setup.cs
//
// Summary: Stand-in for the iDRS 16 SDK (IDRSNET): engine, licences and
//          module setup. Licence keys cannot be checked here, so every
//          licence is refused. The real IDRSNET assembly replaces it.
//
//---------------------------------------------------------------------

using System;
using System.Collections.Generic;

namespace IDRSNET
{
  /// <summary>
  /// The iDRS modules that a licence can set up
  /// </summary>
  public enum Module
  {
    OCR,
    BARCODE,
    PREPRO,
    DOCUMENT_OUTPUT,
    IMAGE_FORMATS
  }

  /// <summary>
  /// The extensions that a module licence can enable
  /// </summary>
  public enum Extension
  {
    OCR_HEBREW,
    OCR_ICR,
    OCR_ARABIC,
    OCR_ASIAN_EXTRA,
    PREPRO_MOBILE_CAPTURE,
    DOCUMENT_OUTPUT_IHQC,
    BARCODE_2D,
    ENGINE_EVO_I,
    IMAGE_FORMATS_PDF_INPUT
  }

  /// <summary>
  /// The kinds of licence
  /// </summary>
  public enum LicenseType
  {
    COMMERCIAL
  }

  /// <summary>
  /// A module licence: its module, type, key and enabled extensions
  /// </summary>
  public class CIDRSLicense
  {
    /// <summary>
    /// The software keys of the enabled extensions
    /// </summary>
    private readonly Dictionary<Extension, string> m_xExtensions = new Dictionary<Extension, string>();

    /// <summary>
    /// Creates the licence of a module
    /// </summary>
    /// <param name="argModule">the module</param>
    /// <param name="argLicenseType">the licence type</param>
    /// <param name="strKey">the software key</param>
    public CIDRSLicense(Module argModule, LicenseType argLicenseType, string strKey)
    {
      Module = argModule;
      Type = argLicenseType;
      Key = strKey;
    }

    /// <summary>
    /// The module the licence is for
    /// </summary>
    internal Module Module { get; }

    /// <summary>
    /// The licence type
    /// </summary>
    internal LicenseType Type { get; }

    /// <summary>
    /// The software key
    /// </summary>
    internal string Key { get; }

    /// <summary>
    /// Enables an extension with its software key
    /// </summary>
    /// <param name="argExtension">the extension</param>
    /// <param name="strKey">the extension's software key</param>
    public void EnableExtension(Extension argExtension, string strKey)
    {
      m_xExtensions[argExtension] = strKey;
    }
  }

  /// <summary>
  /// Sets up and unloads the iDRS modules
  /// </summary>
  public static class CIDRSSetup
  {
    /// <summary>
    /// The folder holding the OCR resources
    /// </summary>
    public static string ResourcesPath { get; set; } = "";

    /// <summary>
    /// The number of worker threads used to store document pages
    /// </summary>
    public static uint DocumentStorageWorkerThreads { get; set; }

    /// <summary>
    /// Sets up a module with its licence. Licence keys cannot be checked by the stand-in, so every licence is refused.
    /// </summary>
    /// <param name="argLicense">the module licence</param>
    public static void SetupModule(CIDRSLicense argLicense)
    {
      switch (argLicense.Module)
      {
        case Module.OCR:
          throw new CIDRSException(IDRS_ERROR.OCR_LICENSE_FILE_ERROR);
        case Module.BARCODE:
          throw new CIDRSException(IDRS_ERROR.BARCODE_LICENSE_FILE_ERROR);
        case Module.PREPRO:
          throw new CIDRSException(IDRS_ERROR.PREPRO_LICENSE_FILE_ERROR);
        case Module.DOCUMENT_OUTPUT:
          throw new CIDRSException(IDRS_ERROR.DOCUMENT_OUTPUT_LICENSE_FILE_ERROR);
        default:
          throw new CIDRSException(IDRS_ERROR.IMAGE_FORMATS_LICENSE_FILE_ERROR);
      }
    }

    /// <summary>
    /// Tells if a module is set up. Only a module whose licence was accepted is, so none is.
    /// </summary>
    /// <param name="argModule">the module</param>
    /// <returns>false</returns>
    public static bool IsModuleReady(Module argModule)
    {
      return false;
    }

    /// <summary>
    /// Unloads the iDRS and forgets its setup
    /// </summary>
    public static void Unload()
    {
      ResourcesPath = "";
      DocumentStorageWorkerThreads = 0;
    }
  }

  /// <summary>
  /// An instance of the iDRS engine
  /// </summary>
  public class CIDRS : IDisposable
  {
    /// <summary>
    /// Frees nothing: the stand-in holds no engine resources
    /// </summary>
    public void Dispose()
    {
    }
  }
}
