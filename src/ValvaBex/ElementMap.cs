/*
 * Keeps one disposable value per Revit element, keyed by the integer value of the element id. When
 * Create is asked to include the document, the document is part of the key as well, so equal ids
 * from two documents stay apart. Both map variants dispose each stored non-null value when the map
 * is disposed or finalized.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ValvaBex
{
  /// <summary>
  /// Values kept per element; the map disposes them.
  /// </summary>
  internal interface IElementMap<T> : System.IDisposable where T : System.IDisposable
  {
    void Add(Element ele, T val);
    void Add(ElementId eleId, Document doc, T val);
    bool TryGetValue(Element ele, ref T val);
    bool TryGetValue(ElementId eleId, Document doc, ref T val);
  }

  internal class ElementMap<T> where T : System.IDisposable
  {
    /// <summary>
    /// Factory method for element map.
    /// </summary>
    /// <param name="includeDoc">True to include document in key.</param>
    public static IElementMap<T> Create(bool includeDoc)
    {
      // Without the document in the key, element 42 of one document and element 42 of another
      // share one key, and the second Add throws.
      if (includeDoc)
        return new DocElementMap<T>();
      else
        return new NoDocElementMap<T>();
    }
  }

  internal class DocElementMap<T> : IElementMap<T> where T : System.IDisposable
  {
    public DocElementMap()
    {
      m_map = new Dictionary<Document, Dictionary<int, T>>();
    }

    ~DocElementMap()
    {
      cleanup();
    }

    private void cleanup()
    {
      foreach (var subMap in m_map.Values)
      {
        foreach (var v in subMap.Values)
        {
          if (v != null)
            v.Dispose();
        }
        if (subMap is System.IDisposable)
          (subMap as System.IDisposable).Dispose();
      }

      if (m_map is System.IDisposable)
        (m_map as System.IDisposable).Dispose();
    }

    /// <summary>
    /// Sums the sizes of all per-document maps: documents holding 3 and 4 values give size=7.
    /// </summary>
    public override string ToString()
    {
      int size = 0;
      foreach (var subMap in m_map.Values)
      {
        size += subMap.Count;
      }
      return "size=" + size;
    }

    public virtual void Add(Element ele, T val)
    {
      // The document's inner map is made on the first Add. Dictionary.Add throws on an id that is
      // already present, so a stored value is never replaced.
      Dictionary<int, T> subMap = TryGet(ele.Document, true);
      int eleId = ele.Id.IntegerValue;
      subMap.Add(eleId, val);
    }

    public virtual void Add(ElementId eleId, Document doc, T val)
    {
      Dictionary<int, T> subMap = TryGet(doc, true);
      subMap.Add(eleId.IntegerValue, val);
    }

    public virtual bool TryGetValue(Element ele, ref T val)
    {
      Dictionary<int, T> subMap = TryGet(ele.Document, false);
      // For a document never added, the result is false and val keeps its incoming value. For a
      // known document with an unknown id, val becomes default.
      return subMap != null && subMap.TryGetValue(ele.Id.IntegerValue, out val);
    }

    public virtual bool TryGetValue(ElementId eleId, Document doc, ref T val)
    {
      Dictionary<int, T> subMap = null;
      if (m_map.TryGetValue(doc, out subMap))
      {
        return subMap.TryGetValue(eleId.IntegerValue, out val);
      }

      return false;
    }

    /// <summary>
    /// Returns the document's inner map. For an unknown document it returns null, unless create is
    /// true, in which case an empty map is added and returned.
    /// </summary>
    private Dictionary<int, T> TryGet(Document doc, bool create)
    {
      Dictionary<int, T> subMap = null;
      if (!m_map.TryGetValue(doc, out subMap))
      {
        if (create)
        {
          subMap = new Dictionary<int, T>();
          m_map.Add(doc, subMap);
        }
      }

      return subMap;
    }

    #region IDisposable Members

    /// <summary>
    /// Both branches run the same cleanup, so explicit disposal and finalization release values
    /// alike.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
        cleanup(); // dispose managed
      else
      {
        // dispose unmanaged
        cleanup();
      }
    }

    public void Dispose()
    {
      // Take yourself off of the FQ
      Dispose(true);
      // Stops the finalizer from running cleanup again after an explicit Dispose.
      System.GC.SuppressFinalize(this);
    }

    #endregion

    private Dictionary<Document, Dictionary<int, T>> m_map;
  }

  internal class NoDocElementMap<T> : IElementMap<T> where T : System.IDisposable
  {
    public NoDocElementMap()
    {
      m_map = new System.Collections.Generic.Dictionary<int, T>();
    }

    ~NoDocElementMap()
    {
      cleanup();
    }

    private void cleanup()
    {
      foreach (var val in m_map.Values)
      {
        if (val != null)
          val.Dispose();
      }

      if (m_map is System.IDisposable)
        (m_map as System.IDisposable).Dispose();
    }

    public override string ToString()
    {
      return "size=" + m_map.Count;
    }

    /// <summary>
    /// The document plays no part in the key for this variant.
    /// </summary>
    public virtual void Add(Element ele, T val)
    {
      m_map.Add(ele.Id.IntegerValue, val);
    }

    public virtual void Add(ElementId eleId, Document doc, T val)
    {
      m_map.Add(eleId.IntegerValue, val);
    }

    public virtual bool TryGetValue(Element ele, ref T val)
    {
      return m_map.TryGetValue(ele.Id.IntegerValue, out val);
    }

    public virtual bool TryGetValue(ElementId eleId, Document doc, ref T val)
    {
      return m_map.TryGetValue(eleId.IntegerValue, out val);
    }

    #region IDisposable Members

    /// <summary>
    /// As in the document-keyed map, both branches run the same cleanup.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (disposing)
        cleanup(); // dispose managed
      else
      {
        // dispose unmanaged
        cleanup();
      }
    }

    public void Dispose()
    {
      // Take yourself off of the FQ
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    #endregion

    private Dictionary<int, T> m_map;
  }
}
