//---------------------------------------------------------------------
// File: Images.cs
//
// Summary: Stand-in for the iDRS 16 SDK (IDRSNET): image loading, read
//          with SixLabors.ImageSharp, and perspective correction, which
//          finds no document edges and changes no pixels. The real
//          IDRSNET assembly replaces it.
//
//---------------------------------------------------------------------

using System;
using SixLabors.ImageSharp;

namespace IDRSNET
{
  /// <summary>
  /// A page image loaded from a file
  /// </summary>
  public class CImage
  {
    /// <summary>
    /// The file the image was loaded from
    /// </summary>
    internal string FilePath { get; init; }

    /// <summary>
    /// The index of the image in its file
    /// </summary>
    internal uint PageIndex { get; init; }

    /// <summary>
    /// The image width, in pixels
    /// </summary>
    internal int Width { get; init; }

    /// <summary>
    /// The image height, in pixels
    /// </summary>
    internal int Height { get; init; }

    /// <summary>
    /// Whether the perspective of the image was corrected
    /// </summary>
    internal bool PerspectiveCorrected { get; set; }
  }

  /// <summary>
  /// Loads images from files
  /// </summary>
  public class CImageIO : IDisposable
  {
    /// <summary>
    /// Creates the image loader
    /// </summary>
    /// <param name="argIdrs">the iDRS engine</param>
    public CImageIO(CIDRS argIdrs)
    {
    }

    /// <summary>
    /// Gives the number of pages (frames) in an image file
    /// </summary>
    /// <param name="strFilePath">the image file</param>
    /// <returns>the number of pages</returns>
    public uint GetPageCount(string strFilePath)
    {
      using (Image objImage = Load(strFilePath))
      {
        return (uint)objImage.Frames.Count;
      }
    }

    /// <summary>
    /// Loads one page of an image file
    /// </summary>
    /// <param name="strFilePath">the image file</param>
    /// <param name="uiPageIndex">the index of the page</param>
    /// <returns>the page image</returns>
    public CImage LoadImage(string strFilePath, uint uiPageIndex)
    {
      using (Image objImage = Load(strFilePath))
      {
        if (uiPageIndex >= objImage.Frames.Count)
          throw new CIDRSException(IDRS_ERROR.FILE_LOAD_ERROR);
        ImageFrame objFrame = objImage.Frames[(int)uiPageIndex];
        return new CImage { FilePath = strFilePath, PageIndex = uiPageIndex, Width = objFrame.Width, Height = objFrame.Height };
      }
    }

    /// <summary>
    /// Decodes an image file with all its frames
    /// </summary>
    /// <param name="strFilePath">the image file</param>
    /// <returns>the decoded image</returns>
    internal static Image Load(string strFilePath)
    {
      try
      {
        return Image.Load(strFilePath);
      }
      catch (Exception)
      {
        // a missing or empty path, or a file that is not an image
        throw new CIDRSException(IDRS_ERROR.FILE_LOAD_ERROR);
      }
    }

    /// <summary>
    /// Frees nothing: every image is decoded and released within the call that reads it
    /// </summary>
    public void Dispose()
    {
    }
  }

  /// <summary>
  /// The kinds of device an image comes from
  /// </summary>
  public enum ImageSource
  {
    stScanner,
    stCamera
  }

  /// <summary>
  /// Estimates where an image comes from
  /// </summary>
  public class CImageSource : IDisposable
  {
    /// <summary>
    /// Creates the estimator
    /// </summary>
    /// <param name="argIdrs">the iDRS engine</param>
    public CImageSource(CIDRS argIdrs)
    {
    }

    /// <summary>
    /// Estimates the source of an image file: an image whose metadata holds an EXIF profile is a camera picture
    /// </summary>
    /// <param name="strFilePath">the image file</param>
    /// <returns>stCamera or stScanner</returns>
    public ImageSource EstimateSourceType(string strFilePath)
    {
      using (Image objImage = CImageIO.Load(strFilePath))
      {
        return objImage.Metadata.ExifProfile != null ? ImageSource.stCamera : ImageSource.stScanner;
      }
    }

    /// <summary>
    /// Frees nothing: there is nothing to free
    /// </summary>
    public void Dispose()
    {
    }
  }

  /// <summary>
  /// The four corners of a document in an image
  /// </summary>
  public class CPerspectiveCorners
  {
    /// <summary>
    /// The width of the area the corners enclose, in pixels
    /// </summary>
    internal int Width { get; init; }

    /// <summary>
    /// The height of the area the corners enclose, in pixels
    /// </summary>
    internal int Height { get; init; }
  }

  /// <summary>
  /// Detects and corrects the perspective of camera pictures
  /// </summary>
  public class CPerspective : IDisposable
  {
    /// <summary>
    /// Creates the perspective corrector
    /// </summary>
    /// <param name="argIdrs">the iDRS engine</param>
    public CPerspective(CIDRS argIdrs)
    {
    }

    /// <summary>
    /// Detects the corners of the document: the stand-in finds no document edges, so they are the image's own
    /// </summary>
    /// <param name="argImage">the image</param>
    /// <returns>the corners</returns>
    public CPerspectiveCorners DetectDocumentCorners(CImage argImage)
    {
      return new CPerspectiveCorners { Width = argImage.Width, Height = argImage.Height };
    }

    /// <summary>
    /// Corrects the perspective of the image to the corners: records it on the image, pixels are not changed
    /// </summary>
    /// <param name="argImage">the image</param>
    /// <param name="argCorners">the document corners</param>
    public void CorrectPerspective(CImage argImage, CPerspectiveCorners argCorners)
    {
      argImage.PerspectiveCorrected = true;
    }

    /// <summary>
    /// Frees nothing: there is nothing to free
    /// </summary>
    public void Dispose()
    {
    }
  }
}
