namespace ValvaBex
{
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

// Option 1, which every class name gets, is neither hidden nor unwanted.
public enum eHiddenObjectOption { Hide = 0, NotWanted = 2 }

public partial class ElementInfo
{
  // Part parameters holding the category, family and type of the original element
  private const BuiltInParameter PartOriginalCategoryParam = (BuiltInParameter)(-1001125);
  /// <summary>
  /// Parts take their category, family and type from these three parameters rather than from their
  /// own type element.
  /// </summary>
  private const BuiltInParameter PartOriginalFamilyParam = (BuiltInParameter)(-1001126);
  private const BuiltInParameter PartOriginalTypeParam = (BuiltInParameter)(-1001132);

  /// <summary>
  /// A null element leaves every field at its default and the id at -1, so callers can test GetId()
  /// for that case.
  /// </summary>
  public ElementInfo(Element element)
  {
    m_id = -1;
    if (element != null)
    {
      m_name = element.Name;
      m_id = element.Id.IntegerValue;
      // Stays at the invalid id unless a category is found below, so GetCategoryId() always
      // returns a number.
      m_category_id = ElementId.InvalidElementId.IntegerValue;

      bool hasLetterOrDigit = false;
      for (int i = 0; i < m_name.Length; i++)
      {
        char ch = m_name[i];
        if (Char.IsLetterOrDigit(ch))
        {
          hasLetterOrDigit = true;
          break;
        }
      }

      // A name made only of spaces or punctuation, for example "--", becomes empty.
      if (!hasLetterOrDigit)
        m_name = ""; // names without any letter or digit are dropped

      if (element is Part)
      {
        // in case of parts, determine data from the part's parameters

        m_isPart = true;

        Parameter category_param = element.get_Parameter(PartOriginalCategoryParam);
        if (category_param != null)
          m_category = category_param.AsString();

        Parameter family_param = element.get_Parameter(PartOriginalFamilyParam);
        if (family_param != null)
          m_family = family_param.AsString();

        Parameter type_param = element.get_Parameter(PartOriginalTypeParam);
        if (type_param != null)
          m_type = type_param.AsString();
      }
      else
      {
        m_isPart = false;

        // Elements with no type element fall through to the element's own category.
        ElementType elementType = element.Document.GetElement(element.GetTypeId()) as ElementType;
        if (elementType != null)
        {
          m_type = elementType.Name;

          Parameter type_param = elementType.get_Parameter(BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM);
          if (type_param != null)
          {
            m_family = type_param.AsString();
          }

          Category cat = elementType.Category;

          if (cat != null)
          {
            m_category = cat.Name;
            m_category_id = cat.Id.IntegerValue;
          }
        }
        else
        {
          Category cat = element.Category;

          if (cat != null)
          {
            m_category = cat.Name;
            m_category_id = cat.Id.IntegerValue;
          }
          else
          {
            // With neither a type nor a category, the element name is used as the category.
            m_category = m_name;
          }
        }
      }

      // Read from the runtime type, so subclasses report their own full name.
      m_api_type = element.GetType().FullName;

      // Runs after the type and family are set, because the IFC overrides below replace those
      // values.
      buildIFCNames(element);

      // Visibility

      readVisibility(element);
    }
  }

  /// <summary>
  /// Asks the export parameters how objects of this element's class (its category name) are to be
  /// treated, and keeps the answer as this element's visibility.
  /// </summary>
  unsafe void readVisibility(Element element)
  {
    RevitExportParameters* parameters = (RevitExportParameters*)ExporterStates.GetParameters();
    fixed (char* className = m_category)
    {
      m_visibility = Module1.GetHiddenObjectOption(parameters, className);
    }
  }

  #region // Export data

  public string GetName() { return m_name; }
  /// <summary>
  /// The element type name, not the runtime type.
  /// </summary>
  public string GetTypeName() { return m_type; }
  public string GetFamily() { return m_family; }
  public string GetCategory() { return m_category; }
  public int GetCategoryId() { return m_category_id; }
  public string GetApiType() { return m_api_type; }
  public int GetId() { return m_id; }
  public bool isPart() { return m_isPart; }
  public bool isHidden() { return m_visibility == eHiddenObjectOption.Hide; }
  public bool isWanted() { return m_visibility != eHiddenObjectOption.NotWanted; }
  public string GetIfcClass() { return m_ifc_class; }

  #endregion

  #region // IFC names

  /// <summary>
  /// Static, so the setting applies to every ElementInfo built afterwards until changed.
  /// </summary>
  public static void SetIFC(bool isIFC) { m_isIFC = isIFC; }
  public static bool GetIFC() { return m_isIFC; }

  // Helper function for parameter access
  public static string GetStringParameter(Element element, string paramName)
  {
    // Only the first parameter with this name is read; returns null when there is none.
    IList<Parameter> parameters = element.GetParameters(paramName);
    if (parameters.Count > 0) { return parameters[0].AsString(); }
    return null;
  }

  void buildIFCNames(Element element)
  {
    if (m_isIFC)
    {
      // Base on IFC name and type if the relevant parameters are present

      string ifcName = GetStringParameter(element, "IfcName");
      if (!string.IsNullOrEmpty(ifcName)) { m_name = ifcName; }

      string ifcExportAs = GetStringParameter(element, "IfcExportAs");
      if (!string.IsNullOrEmpty(ifcExportAs))
      {
        string ifcClass = ifcExportAs;

        int index = ifcExportAs.IndexOf('.');
        if (index >= 0)
        {
          // Drops everything from the first dot, so "IfcWallType.STANDARD" gives "IfcWallType".
          ifcClass = ifcExportAs.Remove(index);
        }

        // Type elements keep the suffix; instances drop it, for example "IfcWallType" becomes
        // "IfcWall".
        if (!(element is ElementType))
        {
          // instance class name is generally the type minus the "Type" or "Style" ending
          if (ifcClass.EndsWith("Type"))
          {
            ifcClass = ifcClass.Substring(0, ifcClass.Length - 4);
          }
          else if (ifcClass.EndsWith("Style"))
          {
            ifcClass = ifcClass.Substring(0, ifcClass.Length - 5);
          }
        }

        m_ifc_class = ifcClass;
      }

      string objectTypeOverride = GetStringParameter(element, "ObjectTypeOverride");
      // A non-empty override replaces both type and family and takes precedence over the
      // predefined type.
      if (!string.IsNullOrEmpty(objectTypeOverride))
      {
        m_type = objectTypeOverride;
        m_family = objectTypeOverride;
      }
      else 
      {
        // The predefined type is only used to fill an empty type, never to replace an existing
        // one.
        if (string.IsNullOrEmpty(m_type))
        {
          // check the predefined type only if the type is empty
          string ifcPredefinedType = GetStringParameter(element, "IfcPredefinedType");
          if (!string.IsNullOrEmpty(ifcPredefinedType))
          {
            m_type = ifcPredefinedType;
          }
        }
      }
    }
  }

  static bool m_isIFC = false;

  #endregion

  #region // Data

  private string m_name;
  private string m_type;
  private string m_family;
  private string m_category;
  private int m_category_id;
  private string m_api_type;
  private int m_id;
  private bool m_isPart;
  private eHiddenObjectOption m_visibility;
  private string m_ifc_class;
  private string m_ifc_symbol;

  #endregion
}

}
