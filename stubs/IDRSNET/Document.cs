//---------------------------------------------------------------------
// File: Document.cs
//
// Summary: Stand-in for the iDRS 16 SDK (IDRSNET): the document, its page
//          collection, metadata and bookmarks. The real IDRSNET assembly
//          replaces it.
//
//---------------------------------------------------------------------

using System;
using System.Collections.Generic;

namespace IDRSNET
{
  /// <summary>
  /// An ordered array of iDRS objects
  /// </summary>
  /// <typeparam name="T">the type of the objects</typeparam>
  public class CIDRSObjArray<T>
  {
    /// <summary>
    /// The objects, in order
    /// </summary>
    private readonly List<T> m_xItems = new List<T>();

    /// <summary>
    /// The number of objects
    /// </summary>
    public int Count
    {
      get { return m_xItems.Count; }
    }

    /// <summary>
    /// The object at an index
    /// </summary>
    /// <param name="iIndex">the index</param>
    public T this[int iIndex]
    {
      get { return m_xItems[iIndex]; }
    }

    /// <summary>
    /// Appends an object
    /// </summary>
    /// <param name="argItem">the object</param>
    public void Add(T argItem)
    {
      m_xItems.Add(argItem);
    }
  }

  /// <summary>
  /// A bookmark to a title of a page
  /// </summary>
  public class CPageBookmark
  {
  }

  /// <summary>
  /// The ways bookmarks are made
  /// </summary>
  public enum BookmarksMode
  {
    bmNoBookmarks,
    bmBookmarksByTitle
  }

  /// <summary>
  /// Bookmark options of an output, and bookmark generation
  /// </summary>
  public class CBookmarksOptions
  {
    /// <summary>
    /// How bookmarks are made
    /// </summary>
    public BookmarksMode BookmarksMode { get; set; }

    /// <summary>
    /// Generates one bookmark per title zone of a page content. There is no OCR, so the content holds no zones and there are none.
    /// </summary>
    /// <param name="argPageContent">the page content</param>
    /// <param name="strTitle">the bookmark title</param>
    /// <param name="iLevel">the bookmark level</param>
    /// <returns>the bookmarks</returns>
    public static CIDRSObjArray<CPageBookmark> GenerateBookmarks(CPageContent argPageContent, string strTitle, int iLevel)
    {
      return new CIDRSObjArray<CPageBookmark>();
    }
  }

  /// <summary>
  /// Storage options of a page collection
  /// </summary>
  public class CStorageOptions
  {
    /// <summary>
    /// The memory the pages may take before they are moved to temporary files, in bytes
    /// </summary>
    public ulong MemoryThreshold { get; set; }
  }

  /// <summary>
  /// The default collection of a document's pages, in order
  /// </summary>
  public class CDefaultPageCollection
  {
    /// <summary>
    /// The pages, in order
    /// </summary>
    private readonly List<CPage> m_xPages = new List<CPage>();

    /// <summary>
    /// Creates an empty page collection
    /// </summary>
    /// <param name="argIdrs">the iDRS engine</param>
    /// <param name="bOption">a flag of the iDRS that the stand-in does not use</param>
    public CDefaultPageCollection(CIDRS argIdrs, bool bOption)
    {
    }

    /// <summary>
    /// The storage options
    /// </summary>
    public CStorageOptions StorageOptions { get; } = new CStorageOptions();

    /// <summary>
    /// The pages, in order
    /// </summary>
    internal IReadOnlyList<CPage> Items
    {
      get { return m_xPages; }
    }

    /// <summary>
    /// Appends a page
    /// </summary>
    /// <param name="argPage">the page</param>
    public void AddTail(CPage argPage)
    {
      m_xPages.Add(argPage);
    }
  }

  /// <summary>
  /// Document metadata
  /// </summary>
  public class CDocumentMetadata
  {
    /// <summary>
    /// The document bookmarks
    /// </summary>
    public CIDRSObjArray<CPageBookmark> Bookmarks { get; } = new CIDRSObjArray<CPageBookmark>();
  }

  /// <summary>
  /// A document: its pages, in the page collection it is built on, and its metadata
  /// </summary>
  public class CDocument : IDisposable
  {
    /// <summary>
    /// Creates a document with a page collection of its own
    /// </summary>
    /// <param name="argIdrs">the iDRS engine</param>
    /// <param name="bOption">a flag of the iDRS that the stand-in does not use</param>
    public CDocument(CIDRS argIdrs, bool bOption)
      : this(argIdrs, new CDefaultPageCollection(argIdrs, bOption))
    {
    }

    /// <summary>
    /// Creates a document on a page collection
    /// </summary>
    /// <param name="argIdrs">the iDRS engine</param>
    /// <param name="argPages">the page collection</param>
    public CDocument(CIDRS argIdrs, CDefaultPageCollection argPages)
    {
      Pages = argPages;
    }

    /// <summary>
    /// The pages
    /// </summary>
    public CDefaultPageCollection Pages { get; }

    /// <summary>
    /// The metadata
    /// </summary>
    public CDocumentMetadata Metadata { get; } = new CDocumentMetadata();

    /// <summary>
    /// Frees nothing: there is nothing to free
    /// </summary>
    public void Dispose()
    {
    }
  }
}
