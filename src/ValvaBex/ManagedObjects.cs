/*
 * Wraps native handles and Revit data for export. The four handle classes each own an 8-byte
 * native cell holding one handle and free it on Dispose. NwProperties reads an element's
 * parameters into native data cells held by NamedData objects, then hands them to a native
 * property attribute through AddTo and AddSetTo. TypeHolder finds an element's type through
 * reflection. IfcFile reads an ISO 10303-21 header through a small character buffer: construct it,
 * call ParseHeader, then AddToScene, and dispose it to close the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace ValvaBex
{
	/// <summary>
	/// Owns one 8-byte native cell whose first word is the handle that LiNwcAttributeCreateRef
	/// returns for the handle in the source material's first word; Release destroys that handle and
	/// frees the cell.
	/// </summary>
	public unsafe class AutodeskMaterialHandle : IDisposable
	{
		/// <summary>
		/// Null when allocation failed or once Release has run.
		/// </summary>
		private unsafe LcNwcAutodeskMaterial* m_data;

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches call Release, and the null check there makes a second Dispose do
            // nothing.
            if (disposing)
            {
                this.Release();
            }
            else
            {
                this.Release();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

		public unsafe AutodeskMaterialHandle(LcNwcAutodeskMaterial* obj)
		{
			// A null result from the allocator leaves m_data null rather than throwing.
			LcNwcAutodeskMaterial* ptr = (LcNwcAutodeskMaterial*)Module1.@new(8UL);
			// Stays false only if LiNwcAttributeCreateRef throws, in which case the finally block
			// frees the cell so it does not leak.
			bool flag = false;
			LcNwcAutodeskMaterial* ptr2;
			try
			{
				if (ptr != null)
				{
					*(LcNwcAttribute__Handle**)ptr = Module1.LiNwcAttributeCreateRef(*(LcNwcAttribute__Handle**)obj);
					ptr2 = ptr;
					flag = true;
				}
				else
				{
					ptr2 = null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					Module1.delete(ptr, 8UL);
				}
			}
			// Assigned only after the try block, so a failed copy never leaves a half-built cell
			// in the field.
			this.m_data = ptr2;
		}

		private unsafe void Release()
		{
			LcNwcAutodeskMaterial* ptr = this.m_data;
			if (ptr != null)
			{
				// The handle is read out of the cell, so it must be destroyed before the cell is
				// freed.
				Module1.LiNwcAttributeDestroy(*(LcNwcAttribute__Handle**)ptr);
				Module1.delete(ptr, 8UL);
				// Reset so that a later Release or Dispose skips the native calls.
				this.m_data = null;
			}
		}

		public unsafe bool IsValid()
		{
			// Tests the handle stored in the cell, not the cell pointer itself.
			return *(LcNwcAttribute__Handle**)this.m_data != null;
		}

		public unsafe LcNwcAutodeskMaterial* Instance()
		{
			// The cell stays owned by this object and is freed on Dispose, so callers must not
			// keep the pointer past that.
			return this.m_data;
		}
	}

	/// <summary>
	/// Same ownership pattern as AutodeskMaterialHandle, for a transform: a private 8-byte cell
	/// holding a handle made by LiNwcAttributeCreateRef, destroyed and freed by Release.
	/// </summary>
	public unsafe class TransformHandle : IDisposable
	{
		private unsafe LcNwcTransform* m_data;

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Release();
            }
            else
            {
                this.Release();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        public unsafe TransformHandle(LcNwcTransform* obj)
		{
			// Allocation failure leaves m_data null. If the handle call throws, the finally block
			// frees the cell.
			LcNwcTransform* ptr = (LcNwcTransform*)Module1.@new(8UL);
			bool flag = false;
			LcNwcTransform* ptr2;
			try
			{
				if (ptr != null)
				{
					*(LcNwcAttribute__Handle**)ptr = Module1.LiNwcAttributeCreateRef(*(LcNwcAttribute__Handle**)obj);
					ptr2 = ptr;
					flag = true;
				}
				else
				{
					ptr2 = null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					Module1.delete(ptr, 8UL);
				}
			}
			this.m_data = ptr2;
		}

		private unsafe void Release()
		{
			LcNwcTransform* ptr = this.m_data;
			if (ptr != null)
			{
				// Destroys the handle before freeing the cell that holds it.
				Module1.LiNwcAttributeDestroy(*(LcNwcAttribute__Handle**)ptr);
				Module1.delete(ptr, 8UL);
				this.m_data = null;
			}
		}

		public unsafe bool IsValid()
		{
			return *(LcNwcAttribute__Handle**)this.m_data != null;
		}

		public unsafe LcNwcTransform* Instance()
		{
			return this.m_data;
		}
	}

	/// <summary>
	/// Same ownership pattern as AutodeskMaterialHandle, for a URL attribute handle.
	/// </summary>
	public unsafe class UrlAttributeHandle : IDisposable
	{
		private unsafe LcNwcURLAttribute* m_data;

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Release();
            }
            else
            {
                this.Release();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        public unsafe UrlAttributeHandle(LcNwcURLAttribute* obj)
		{
			// Allocation failure leaves m_data null. If the handle call throws, the finally block
			// frees the cell.
			LcNwcURLAttribute* ptr = (LcNwcURLAttribute*)Module1.@new(8UL);
			bool flag = false;
			LcNwcURLAttribute* ptr2;
			try
			{
				if (ptr != null)
				{
					*(LcNwcAttribute__Handle**)ptr = Module1.LiNwcAttributeCreateRef(*(LcNwcAttribute__Handle**)obj);
					ptr2 = ptr;
					flag = true;
				}
				else
				{
					ptr2 = null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					Module1.delete(ptr, 8UL);
				}
			}
			this.m_data = ptr2;
		}

		private unsafe void Release()
		{
			LcNwcURLAttribute* ptr = this.m_data;
			if (ptr != null)
			{
				// Destroys the handle before freeing the cell that holds it.
				Module1.LiNwcAttributeDestroy(*(LcNwcAttribute__Handle**)ptr);
				Module1.delete(ptr, 8UL);
				this.m_data = null;
			}
		}

		public unsafe bool IsValid()
		{
			return *(LcNwcAttribute__Handle**)this.m_data != null;
		}

		public unsafe LcNwcURLAttribute* Instance()
		{
			return this.m_data;
		}
	}

	/// <summary>
	/// Same pattern as the attribute handles, but the GUID handle is duplicated with
	/// LiNwcGuidCreateCopy and released with LiNwcGuidDestroy.
	/// </summary>
	public unsafe class GuidHandle : IDisposable
	{
		private unsafe GuidNative* m_data;

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Release();
            }
            else
            {
                this.Release();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        public unsafe GuidHandle(GuidNative* obj)
		{
			// Allocation failure leaves m_data null. If LiNwcGuidCreateCopy throws, the finally
			// block frees the cell.
			GuidNative* ptr = (GuidNative*)Module1.@new(8UL);
			bool flag = false;
			GuidNative* ptr2;
			try
			{
				if (ptr != null)
				{
					*(LcNwcGuid__Handle**)ptr = Module1.LiNwcGuidCreateCopy(*(LcNwcGuid__Handle**)obj);
					ptr2 = ptr;
					flag = true;
				}
				else
				{
					ptr2 = null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					Module1.delete(ptr, 8UL);
				}
			}
			this.m_data = ptr2;
		}

		private unsafe void Release()
		{
			GuidNative* ptr = this.m_data;
			if (ptr != null)
			{
				// Destroys the GUID handle before freeing its cell.
				Module1.LiNwcGuidDestroy(*(LcNwcGuid__Handle**)ptr);
				Module1.delete(ptr, 8UL);
				this.m_data = null;
			}
		}

		public unsafe bool IsValid()
		{
			return *(LcNwcGuid__Handle**)this.m_data != null;
		}

		public unsafe GuidNative* Instance()
		{
			return this.m_data;
		}
	}

	/// <summary>
	/// Pairs a message with the element it concerns. The element may be null.
	/// </summary>
	public class RevitWarning
	{
		private string m_message;

		private Autodesk.Revit.DB.Element m_element;

		public RevitWarning(string warning, Autodesk.Revit.DB.Element element)
		{
			this.m_message = warning;
			this.m_element = element;
		}

		public string GetMessage()
		{
			string message = this.m_message;
			Autodesk.Revit.DB.Element element = this.m_element;
			if (element != null)
			{
				// For example, message "Missing type" with element id 42 of class Wall named
				// "Basic" gives: Missing type #42 (Wall "Basic"), followed by a newline. With a
				// null name the quoted part is left out.
				message = message + " #" + element.Id.IntegerValue + " (" + element.GetType().Name;
				string name = this.m_element.Name;
				if (name != null)
				{
					message = message + " \"" + name + '"';
				}
				message += ")\n";
			}
			// Without an element the message comes back as given, with no trailing newline.
			return message;
		}

		public Autodesk.Revit.DB.Element GetElement()
		{
			return this.m_element;
		}
	}

	/// <summary>
	/// Keeps warnings in the order added. Duplicates are kept.
	/// </summary>
	public class RevitWarnings
	{
		private List<RevitWarning> m_warnings;

		public RevitWarnings()
		{
			this.m_warnings = new List<RevitWarning>();
		}

		public void AddWarning(string warning, Autodesk.Revit.DB.Element elem)
		{
			this.m_warnings.Add(new RevitWarning(warning, elem));
		}

		public IEnumerable<RevitWarning> Warnings()
		{
			// AsReadOnly wraps the list rather than copying it, so later AddWarning or
			// ClearWarnings calls show through an enumerable already handed out.
			return this.m_warnings.AsReadOnly();
		}

		public void ClearWarnings()
		{
			this.m_warnings.Clear();
		}
	}

	public unsafe partial class NamedData : IDisposable
	{
		/// <summary>
		/// Key in NwProperties.m_all_props when added. BuildPropertySet may later shorten this
		/// field without changing that key.
		/// </summary>
		public string m_public_name;
		/// <summary>
		/// Internal name from BuildParameterName, passed to the attribute next to the public name.
		/// </summary>
		public string m_private_name;
		public unsafe NativeData* m_data;
		/// <summary>
		/// Set by NwProperties.AddProperty to the map's size at insertion. It orders the output,
		/// because the map itself sorts by name.
		/// </summary>
		public int m_prop_order;
		public Autodesk.Revit.DB.BuiltInParameterGroup m_paramGroup;
		/// <summary>
		/// Set by BuildPropertySet once this property belongs to a set, so that AddTo leaves it
		/// out.
		/// </summary>
		public bool m_assigned;

		public NamedData()
		{
			// With no cell, Release and Dispose do nothing for an object made this way.
			this.m_data = null;
		}

		/// <summary>
		/// Takes over data, an 8-byte cell holding a native data handle: Release destroys the
		/// handle and frees the cell.
		/// </summary>
		public unsafe NamedData(string publicName, string privateName, NativeData* data, Autodesk.Revit.DB.BuiltInParameterGroup paramGroup)
		{
			this.m_public_name = publicName;
			this.m_private_name = privateName;
			this.m_data = data;
			this.m_paramGroup = paramGroup;
		}

		/// <summary>
		/// The null check and the reset make Release idempotent. A clone shares the same cell, so
		/// only one of the two is to be released.
		/// </summary>
		private unsafe void Release()
		{
			NativeData* ptr = this.m_data;
			if (ptr != null)
			{
				// The cell's first word is the data handle; it is destroyed before the cell is
				// freed.
				Module1.LiNwcDataDestroy((LcNwcData__Handle*)(*(long*)ptr));
				Module1.delete(ptr, 8UL);
				this.m_data = null;
			}
		}

		public unsafe NamedData Clone()
		{
			// m_prop_order and m_assigned are not carried over; the clone starts with 0 and false.
			return new NamedData(this.m_public_name, this.m_private_name, this.m_data, this.m_paramGroup);
		}

		public static int GetOrder(NamedData d)
		{
			// Key for OrderBy in AddTo and AddSetTo, which restores insertion order over the
			// name-sorted map.
			return d.m_prop_order;
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Release();
            }
            else
            {
                this.Release();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
	}

	/// <summary>
	/// Names an element that a property refers to, by property name and element id. Both flags
	/// start false.
	/// </summary>
	public class ElementItem
	{
		public bool m_force;
		public bool m_adjustTabNames;
		public string m_property_name;
		public Autodesk.Revit.DB.ElementId m_id;

		public ElementItem(string propName, Autodesk.Revit.DB.ElementId eleId)
		{
			this.m_property_name = propName;
			this.m_id = eleId;
			this.m_force = false;
			this.m_adjustTabNames = false;
		}
	}

	public partial class NwProperties : IDisposable
	{
		/// <summary>
		/// Both constructors set this to false.
		/// </summary>
		public bool resolved;

		/// <summary>
		/// Element references from id parameters and the host, in the order met. Duplicates are
		/// kept.
		/// </summary>
		private List<ElementItem> m_element_ids;
		/// <summary>
		/// Only the element constructor sets this, so the parameter-list constructor leaves it
		/// null.
		/// </summary>
		private Autodesk.Revit.DB.ElementId m_type_id;
		private bool m_isTypeObj;
		/// <summary>
		/// A SortedDictionary, so iteration goes by key. m_prop_order holds the insertion order
		/// separately.
		/// </summary>
		private IDictionary<string, NamedData> m_all_props;
		/// <summary>
		/// Sets from BuildPropertySet, keyed by tab name. Each NamedData listed here also stays in
		/// m_all_props and is disposed only through that map.
		/// </summary>
		private IDictionary<string, List<NamedData>> m_common_data;
		/// <summary>
		/// Null until ProcessParameters meets the model URL parameter.
		/// </summary>
		private string m_url;

		/// <summary>
		/// With only a parameter list there is no element: no host, workset, column length or
		/// computed-measure checks are made, and m_type_id stays null.
		/// </summary>
		public NwProperties(IEnumerable<Autodesk.Revit.DB.Parameter> @params, Autodesk.Revit.DB.Document doc)
		{
			this.m_all_props = new SortedDictionary<string, NamedData>();
			this.m_element_ids = new List<ElementItem>();
			this.m_common_data = new SortedDictionary<string, List<NamedData>>();
			this.m_isTypeObj = false;
			this.resolved = false;
			this.ProcessParameters(@params, doc);
			// Grouping runs after all parameters are stored, since it moves matching entries out
			// of the ungrouped output.
			if (ElementInfo.GetIFC())
			{
				this.CheckForCommonIFCProperties();
			}
		}

		public NwProperties(Autodesk.Revit.DB.Element element)
		{
			this.m_all_props = new SortedDictionary<string, NamedData>();
			this.m_element_ids = new List<ElementItem>();
			this.m_common_data = new SortedDictionary<string, List<NamedData>>();
			this.m_type_id = element.GetTypeId();
			this.m_isTypeObj = element is Autodesk.Revit.DB.ElementType;
			this.resolved = false;
			// The checks run before ProcessParameters. CheckColumnLength and CheckWorkset store
			// first, and ProcessParameters skips a name already held, so their values win over the
			// listed ones.
			this.CheckHostRef(element);
			this.CheckColumnLength(element);
			if (!ElementInfo.GetIFC())
			{
				this.CheckWorkset(element);
			}
			Autodesk.Revit.DB.Document document = element.Document;
			IList<Autodesk.Revit.DB.Parameter> orderedParameters = element.GetOrderedParameters();
			this.ProcessParameters(orderedParameters, document);
			// In IFC mode the quantities are grouped, and the computed area and volume check is
			// skipped.
			if (ElementInfo.GetIFC())
			{
				this.CheckForCommonIFCProperties();
				return;
			}
			// Runs last so AddMeasure sees any area or volume the listed parameters already gave
			// and keeps it.
			this.CheckMissingCalcs(element);
		}

		private void Destroy()
		{
			this.Release();
		}

		private void Release()
		{
			// Only the NamedData objects in m_all_props are disposed. The lists in m_common_data
			// hold those same objects, so clearing that map frees nothing more.
			using (IEnumerator<KeyValuePair<string, NamedData>> enumerator = this.m_all_props.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, NamedData> keyValuePair = enumerator.Current;
					NamedData value = keyValuePair.Value;
					if (value != null)
					{
						value.Dispose();
					}
				}
			}
			this.m_all_props.Clear();
			this.m_common_data.Clear();
		}

		public void AddProperty(NamedData propData)
		{
			// With no repeated names, the orders run 0, 1, 2 in insertion order. A repeated public
			// name replaces the entry under that key.
			propData.m_prop_order = this.m_all_props.Count;
			this.m_all_props[propData.m_public_name] = propData;
		}

		public void AddElemId(ElementItem propElement)
		{
			this.m_element_ids.Add(propElement);
		}

		public List<ElementItem> GetElemIds()
		{
			// Returns the live list, so later AddElemId calls show in it.
			return this.m_element_ids;
		}

		public string GetURL()
		{
			return this.m_url;
		}

		/// <summary>
		/// Adds every property not grouped into a set to the attribute in the order they were
		/// stored, under its public and internal names; the attribute takes its own reference to
		/// each value.
		/// </summary>
		internal unsafe void AddTo(LcNwcPropertyAttribute* attribute)
		{
			// m_all_props iterates by name, so OrderBy on GetOrder restores the order of storing.
			// OrderBy is stable, so equal orders keep map order.
			foreach (NamedData data in this.m_all_props.Values.Where(d => !d.m_assigned).OrderBy(NamedData.GetOrder))
			{
				// GetDataHandle reads the handle out of the cell. The cell itself stays owned by
				// the NamedData.
				Module1.AddPropertyToAttribute(attribute, data.m_public_name, data.m_private_name, Module1.GetDataHandle((DataNative*)data.m_data));
			}
		}

		/// <summary>
		/// The property sets that IFC properties were grouped into, by tab name.
		/// </summary>
		public IEnumerable<string> GetPropertySets()
		{
			// Keys come in sorted order. In this file the only tab is "Quantities", and it exists
			// only when some name ended in "_Qto".
			return this.m_common_data.Keys;
		}

		/// <summary>
		/// Adds the properties of one set to the attribute, as AddTo adds the rest.
		/// </summary>
		internal unsafe void AddSetTo(string tabName, LcNwcPropertyAttribute* attribute)
		{
			// Indexing throws KeyNotFoundException for a tab name not returned by GetPropertySets.
			foreach (NamedData data in this.m_common_data[tabName].OrderBy(NamedData.GetOrder))
			{
				Module1.AddPropertyToAttribute(attribute, data.m_public_name, data.m_private_name, Module1.GetDataHandle((DataNative*)data.m_data));
			}
		}

		/// <summary>
		/// The element's type, whose parameters go with the element's: the member TypeHolder names
		/// for its class, else the element of its type id. A type has none.
		/// </summary>
		public Autodesk.Revit.DB.Element GetTypeElement(Autodesk.Revit.DB.Element element)
		{
			if (this.m_isTypeObj)
			{
				return null;
			}
			// The type id is used only when TypeOf returns null.
			return TypeHolder.TypeOf(element) ?? element.Document.GetElement(this.m_type_id);
		}

		public NamedData GetValue(string propertyName)
		{
			NamedData namedData = null;
			// Gives null when the name is absent. Lookup uses dictionary keys, which keep the full
			// name even after BuildPropertySet shortens a public name.
			this.m_all_props.TryGetValue(propertyName, out namedData);
			return namedData;
		}

		public IReadOnlyDictionary<string, NamedData> GetProperties()
		{
			// A read-only view over the live map, not a copy.
			return new System.Collections.ObjectModel.ReadOnlyDictionary<string, NamedData>(this.m_all_props);
		}

		/// <summary>
		/// For setName "_Qto" and a key "NetArea_Qto", the value gets public name "NetArea", joins
		/// the list for tabName, and is marked assigned so AddTo skips it. The key stays
		/// "NetArea_Qto".
		/// </summary>
		private void BuildPropertySet(string setName, string tabName)
		{
			// A list is created only on the first match, so a set with no matching names never
			// appears in GetPropertySets.
			bool groupExists = this.m_common_data.ContainsKey(tabName);
			using (IEnumerator<KeyValuePair<string, NamedData>> enumerator = this.m_all_props.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, NamedData> keyValuePair = enumerator.Current;
					// EndsWith without a comparison argument compares using the current culture.
					if (keyValuePair.Key.EndsWith(setName))
					{
						if (!groupExists)
						{
							this.m_common_data.Add(tabName, new List<NamedData>());
							groupExists = true;
						}
						NamedData value = keyValuePair.Value;
						string publicName = value.m_public_name;
						// Only the NamedData is changed, not the dictionary, so the running
						// enumeration stays valid.
						value.m_public_name = publicName.Substring(0, publicName.Length - setName.Length);
						value.m_assigned = true;
						this.m_common_data[tabName].Add(value);
					}
				}
			}
		}

		/// <summary>
		/// A parameter with a group, named "Fire Rating" in group PG_DATA, gives
		/// "lcldrevit_parameter_Fire Rating_PG_DATA". A built-in parameter gives the prefix
		/// followed by its id text.
		/// </summary>
		private string BuildParameterName(Autodesk.Revit.DB.Parameter param)
		{
			Autodesk.Revit.DB.Definition definition = param.Definition;
			string name;
			Autodesk.Revit.DB.InternalDefinition internalDefinition = definition as Autodesk.Revit.DB.InternalDefinition;
			if (internalDefinition != null && internalDefinition.BuiltInParameter != Autodesk.Revit.DB.BuiltInParameter.INVALID)
			{
				name = param.Id.ToString();
			}
			else if (definition.ParameterGroup != Autodesk.Revit.DB.BuiltInParameterGroup.INVALID)
			{
				name = definition.Name + "_" + definition.ParameterGroup.ToString();
			}
			else
			{
				name = definition.Name;
			}
			return "lcldrevit_parameter_" + name;
		}

		private unsafe void AddData(string defName, string intName, NativeData* data, Autodesk.Revit.DB.BuiltInParameterGroup paramGroup)
		{
			// Ownership of the data cell passes to the new NamedData.
			this.AddProperty(new NamedData(defName, intName, data, paramGroup));
		}

		/// <summary>
		/// An 8-byte cell holding a new, empty native data handle, for a NamedData to own; null
		/// when the cell cannot be had.
		/// </summary>
		private static unsafe NativeData* CreateData()
		{
			// The handle from LiNwcDataCreate goes into the cell's first word, where
			// NamedData.Release and GetDataHandle read it.
			NativeData* data = (NativeData*)Module1.@new(8UL);
			if (data != null)
			{
				*(long*)data = (long)Module1.LiNwcDataCreate();
			}
			return data;
		}

		/// <summary>
		/// Stores each parameter under its public definition name and its internal name: a built-in
		/// parameter's id, else its name and group (BuildParameterName). A public name already
		/// stored keeps its first value, so nothing stored is overwritten. Strings, integers and
		/// doubles are stored as they are. An id that names an element of doc stores that element's
		/// name and is kept as an element item too. A parameter with no string, no element or no
		/// storage is skipped. The URL parameter's text is also kept as the URL.
		/// </summary>
		private unsafe void ProcessParameters(IEnumerable<Autodesk.Revit.DB.Parameter> @params, Autodesk.Revit.DB.Document doc)
		{
			// A null list stores nothing.
			if (@params == null)
			{
				return;
			}
			foreach (Autodesk.Revit.DB.Parameter param in @params)
			{
				Autodesk.Revit.DB.Definition definition = param?.Definition;
				// Skipping by public name happens before any native data is made, so a repeated
				// definition name, or one stored earlier by the constructor's checks, costs
				// nothing.
				if (definition == null || this.m_all_props.ContainsKey(definition.Name))
				{
					continue;
				}
				string text = null;
				NativeData* data = CreateData();
				if (data == null)
				{
					continue;
				}
				// The handle is read once and used by every setter below and by the destroy call
				// on the drop path.
				LcNwcData__Handle* handle = (LcNwcData__Handle*)(*(long*)data);
				// Integers and doubles always store. The string, element id and default cases
				// clear this when there is nothing to keep.
				bool stored = true;
				switch (param.StorageType)
				{
				case Autodesk.Revit.DB.StorageType.String:
					text = param.AsString();
					// An empty string is kept; only null is dropped.
					stored = text != null;
					// This check does not depend on the text, so a URL parameter with no value
					// sets m_url to null.
					if ((definition as Autodesk.Revit.DB.InternalDefinition)?.BuiltInParameter == Autodesk.Revit.DB.BuiltInParameter.ALL_MODEL_URL)
					{
						this.m_url = text;
					}
					break;
				case Autodesk.Revit.DB.StorageType.Integer:
					Module1.LiNwcDataSetInt32(handle, param.AsInteger());
					break;
				case Autodesk.Revit.DB.StorageType.Double:
					// AsDouble gives Revit's internal units. The value is stored with no
					// conversion and without the unit marking that AddMeasure applies.
					Module1.LiNwcDataSetFloat(handle, param.AsDouble());
					break;
				case Autodesk.Revit.DB.StorageType.ElementId:
					Autodesk.Revit.DB.ElementId id = param.AsElementId();
					// With no document, or an id naming no element (such as the invalid id), the
					// parameter is dropped and no element item is kept.
					Autodesk.Revit.DB.Element element = (doc != null && id != null) ? doc.GetElement(id) : null;
					if (element != null)
					{
						this.AddElemId(new ElementItem(definition.Name, id));
						// A null element name becomes an empty string, so the parameter is still
						// kept.
						text = element.Name ?? string.Empty;
					}
					else
					{
						stored = false;
					}
					break;
				default:
					stored = false;
					break;
				}
				if (text != null)
				{
					// fixed pins the string so the native call gets a stable pointer to its
					// characters.
					fixed (char* value = text)
					{
						Module1.LiNwcDataSetWideString(handle, value);
					}
				}
				// No NamedData takes a dropped parameter's data, so its handle and cell are freed
				// here.
				if (!stored)
				{
					Module1.LiNwcDataDestroy(handle);
					Module1.delete(data, 8UL);
					continue;
				}
				this.AddData(definition.Name, this.BuildParameterName(param), data, definition.ParameterGroup);
			}
		}

		/// <summary>
		/// Stores a double parameter through setValue, which marks it as a length, area or volume;
		/// nothing is stored when the parameter is missing, is not a double, or its internal name is
		/// stored already.
		/// </summary>
		private unsafe void AddMeasure(Autodesk.Revit.DB.Parameter param, delegate*<DataNative*, double, void> setValue)
		{
			// The duplicate test uses the definition name, which is the key m_all_props uses.
			if (param == null || param.Definition == null || param.StorageType != Autodesk.Revit.DB.StorageType.Double || this.m_all_props.ContainsKey(param.Definition.Name))
			{
				return;
			}
			NativeData* data = CreateData();
			if (data == null)
			{
				return;
			}
			// setValue gets the same cell, cast to DataNative*, that GetDataHandle later reads.
			setValue((DataNative*)data, param.AsDouble());
			this.AddData(param.Definition.Name, this.BuildParameterName(param), data, param.Definition.ParameterGroup);
		}

		/// <summary>
		/// The IFC quantities, whose names end in "_Qto", go together in their own property set.
		/// </summary>
		private void CheckForCommonIFCProperties()
		{
			this.BuildPropertySet("_Qto", "Quantities");
		}


		/// <summary>
		/// A hosted element keeps its host's id as an element item, under the host parameter's
		/// name.
		/// </summary>
		private void CheckHostRef(Autodesk.Revit.DB.Element element)
		{
			Autodesk.Revit.DB.Parameter param = element.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.HOST_ID_PARAM);
			// Parameters that are missing or not id-valued are ignored.
			if (param == null || param.Definition == null || param.StorageType != Autodesk.Revit.DB.StorageType.ElementId)
			{
				return;
			}
			Autodesk.Revit.DB.ElementId hostId = param.AsElementId();
			// The invalid id means the element is not hosted, so no item is kept.
			if (hostId != null && hostId != Autodesk.Revit.DB.ElementId.InvalidElementId)
			{
				this.AddElemId(new ElementItem(param.Definition.Name, hostId));
			}
		}

		/// <summary>
		/// A structural column's length is left out of its listed parameters, so columns get it
		/// here, as a length.
		/// </summary>
		private unsafe void CheckColumnLength(Autodesk.Revit.DB.Element element)
		{
			Autodesk.Revit.DB.Category category = element.Category;
			// The category is matched by comparing its integer id with the built-in category's
			// value.
			if (category != null && category.Id != null && category.Id.IntegerValue == (int)Autodesk.Revit.DB.BuiltInCategory.OST_StructuralColumns)
			{
				this.AddMeasure(element.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.INSTANCE_LENGTH_PARAM), &Module1.SetDataLinearFloat);
			}
		}

		/// <summary>
		/// The workset parameter holds the workset's number and shows its name; the name is stored
		/// before the parameters are processed, so the number is not stored in its place.
		/// </summary>
		private unsafe void CheckWorkset(Autodesk.Revit.DB.Element element)
		{
			Autodesk.Revit.DB.Parameter param = element.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.ELEM_PARTITION_PARAM);
			if (param == null || param.Definition == null || this.m_all_props.ContainsKey(param.Definition.Name))
			{
				return;
			}
			// AsValueString gives the displayed workset name rather than the stored number. An
			// empty name stores nothing, and the number is left to ProcessParameters.
			string name = param.AsValueString();
			if (string.IsNullOrEmpty(name))
			{
				return;
			}
			NativeData* data = CreateData();
			if (data == null)
			{
				return;
			}
			fixed (char* value = name)
			{
				Module1.LiNwcDataSetWideString((LcNwcData__Handle*)(*(long*)data), value);
			}
			this.AddData(param.Definition.Name, this.BuildParameterName(param), data, param.Definition.ParameterGroup);
		}

		/// <summary>
		/// The computed area and volume, when the element has them and its listed parameters left
		/// them out, are stored as an area and a volume.
		/// </summary>
		private unsafe void CheckMissingCalcs(Autodesk.Revit.DB.Element element)
		{
			// Area is stored before volume. Each is skipped if already held or not a double.
			this.AddMeasure(element.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.HOST_AREA_COMPUTED), &Module1.SetDataAreaFloat);
			this.AddMeasure(element.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.HOST_VOLUME_COMPUTED), &Module1.SetDataVolumeFloat);
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Destroy only calls Release, so both paths free the same data.
            if (disposing)
            {
                this.Destroy();
            }
            else
            {
                this.Release();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
	}

	internal class TypeHolder
	{
		/// <summary>
		/// Classes whose type is read from a property named after the class plus "Type".
		/// </summary>
		public static Type[] SpecificTypes;
		/// <summary>
		/// Classes whose type member has another name. These are checked first, so TextElement uses
		/// "Symbol" even though it is also listed in SpecificTypes.
		/// </summary>
		public static Tuple<Type, string>[] SpecificTypeMembers;

		static TypeHolder()
		{
			SpecificTypes = new Type[] {
				typeof(Autodesk.Revit.DB.AnnotationSymbol),
				typeof(Autodesk.Revit.DB.Structure.AreaReinforcement),
				typeof(Autodesk.Revit.DB.AreaTag),
				typeof(Autodesk.Revit.DB.BeamSystem),
				typeof(Autodesk.Revit.DB.CurtainSystem),
				typeof(Autodesk.Revit.DB.Dimension),
				typeof(Autodesk.Revit.DB.Architecture.Fascia),
				typeof(Autodesk.Revit.DB.Floor),
				typeof(Autodesk.Revit.DB.Group),
				typeof(Autodesk.Revit.DB.Architecture.Gutter),
				typeof(Autodesk.Revit.DB.ModelText),
				typeof(Autodesk.Revit.DB.Mullion),
				typeof(Autodesk.Revit.DB.Panel),
				typeof(Autodesk.Revit.DB.Structure.PathReinforcement),
				typeof(Autodesk.Revit.DB.Architecture.RoomTag),
				typeof(Autodesk.Revit.DB.SlabEdge),
				typeof(Autodesk.Revit.DB.Mechanical.SpaceTag),
				typeof(Autodesk.Revit.DB.SpotDimension),
				typeof(Autodesk.Revit.DB.TextElement),
				typeof(Autodesk.Revit.DB.TextNote),
				typeof(Autodesk.Revit.DB.Structure.Truss),
				typeof(Autodesk.Revit.DB.Wall)
			};
			SpecificTypeMembers = new Tuple<Type, string>[] {
				new Tuple<Type, string>(typeof(Autodesk.Revit.DB.RoofBase), "RoofType"),
				new Tuple<Type, string>(typeof(Autodesk.Revit.DB.TextElement), "Symbol")
			};
		}

		/// <summary>
		/// The type of an element of a class listed here, read from the member that names it: the
		/// one SpecificTypeMembers gives, else the class's name with "Type" (WallType for a Wall). Null
		/// for other classes, or when the member is missing or empty.
		/// </summary>
		public static Autodesk.Revit.DB.Element TypeOf(Autodesk.Revit.DB.Element element)
		{
			System.Reflection.PropertyInfo member = null;
			foreach (Tuple<Type, string> pair in SpecificTypeMembers)
			{
				// The member == null test makes the first match win; later entries are still
				// visited but change nothing.
				if (member == null && pair.Item1.IsInstanceOfType(element))
					member = pair.Item1.GetProperty(pair.Item2);
			}
			foreach (Type type in SpecificTypes)
			{
				if (member == null && type.IsInstanceOfType(element))
					member = type.GetProperty(type.Name + "Type");
			}
			// The cast uses as, so a member holding something other than an Element gives null.
			return member?.GetValue(element) as Autodesk.Revit.DB.Element;
		}
	}

	public partial class IfcFile : IDisposable
	{
		/// <summary>
		/// The header fields are filled by ParseHeader. Each stays null when the header does not
		/// give it.
		/// </summary>
		private string m_description;
		private string m_name;
		private DateTimeOffset? m_timeStamp;
		private string m_author;
		private string m_organization;
		private string m_preprocessorVersion;
		private string m_originatingSystem;
		private string m_authorization;
		private string m_schema;
		/// <summary>
		/// Opened by the constructor and closed by Dispose. All parsing reads through m_buff.
		/// </summary>
		private StreamReader m_reader;
		/// <summary>
		/// A 128-character window: m_buffReadPos is the next unread character and m_buffFillPos is
		/// one past the last loaded.
		/// </summary>
		private char[] m_buff;
		private int m_buffFillPos;
		private int m_buffReadPos;

		public IfcFile(string ifcFilename)
		{
			FileStream fileStream = File.OpenRead(ifcFilename);
			// Byte-order-mark detection is on, with UTF-8 used when there is no mark.
			this.m_reader = new StreamReader(fileStream, System.Text.Encoding.UTF8, true);
			this.m_buff = new char[128];
			this.m_buffFillPos = 0;
			this.m_buffReadPos = 0;
		}

		private void Release()
		{
			StreamReader reader = this.m_reader;
			if (reader != null)
			{
				// Closing the reader also closes the FileStream under it.
				reader.Close();
			}
		}

		/// <summary>
		/// Tells whether an unread character is buffered, reading on when needed. While fewer than
		/// two characters are left unread, they move to the front and the rest of the buffer is
		/// filled, so the character after the one NextChar hands out is there for the peeks. At
		/// the end of input a '\0' follows the last character read.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool CheckBuffer()
		{
			int left = this.m_buffFillPos - this.m_buffReadPos;
			if (left < 2)
			{
				// For example, with the read position at 127 and the fill position at 128, one
				// character is left: it moves to index 0 and up to 127 more are read after it.
				Array.Copy(this.m_buff, this.m_buffReadPos, this.m_buff, 0, left);
				this.m_buffReadPos = 0;
				this.m_buffFillPos = left;
				int read;
				while (this.m_buffFillPos < this.m_buff.Length &&
					(read = this.m_reader.Read(this.m_buff, this.m_buffFillPos, this.m_buff.Length - this.m_buffFillPos)) > 0)
				{
					this.m_buffFillPos += read;
				}
				// A full buffer has no slot for the '\0' marker, but then at least two characters
				// are unread, so a peek never reads past loaded data.
				if (this.m_buffFillPos < this.m_buff.Length)
				{
					this.m_buff[this.m_buffFillPos] = '\0';
				}
			}
			return this.m_buffReadPos < this.m_buffFillPos;
		}

		public string Description
		{
			get
			{
				return this.m_description;
			}
			set
			{
				this.m_description = value;
			}
		}

		public string Name
		{
			get
			{
				return this.m_name;
			}
			set
			{
				this.m_name = value;
			}
		}

		public DateTimeOffset? TimeStamp
		{
			get
			{
				return this.m_timeStamp;
			}
			set
			{
				this.m_timeStamp = value;
			}
		}

		public string Author
		{
			get
			{
				return this.m_author;
			}
			set
			{
				this.m_author = value;
			}
		}

		public string Organization
		{
			get
			{
				return this.m_organization;
			}
			set
			{
				this.m_organization = value;
			}
		}

		public string PreprocessorVersion
		{
			get
			{
				return this.m_preprocessorVersion;
			}
			set
			{
				this.m_preprocessorVersion = value;
			}
		}

		public string OriginatingSystem
		{
			get
			{
				return this.m_originatingSystem;
			}
			set
			{
				this.m_originatingSystem = value;
			}
		}

		public string Authorization
		{
			get
			{
				return this.m_authorization;
			}
			set
			{
				this.m_authorization = value;
			}
		}

		public string Schema
		{
			get
			{
				return this.m_schema;
			}
			set
			{
				this.m_schema = value;
			}
		}

		public void ParseHeader()
		{
			// The opening marker and then the HEADER section must each be found before any
			// "DATA;", or nothing is parsed. A malformed entity throws a plain Exception out of
			// this method.
			if (!this.ReadUntil("ISO-10303-21;", new string[] { "DATA;" }))
			{
				return;
			}
			if (!this.ReadUntil("HEADER;", new string[] { "DATA;" }))
			{
				return;
			}
			// ReadHeaderItem skips to the next "FILE_" each time, so entities other than these
			// three are passed over.
			string entityName = this.ReadHeaderItem();
			if (!string.IsNullOrEmpty(entityName))
			{
				do
				{
					if (string.Equals(entityName, "FILE_DESCRIPTION", StringComparison.OrdinalIgnoreCase))
					{
						this.ParseHeader_Description();
					}
					else if (string.Equals(entityName, "FILE_NAME", StringComparison.OrdinalIgnoreCase))
					{
						this.ParseHeader_Name();
					}
					else if (string.Equals(entityName, "FILE_SCHEMA", StringComparison.OrdinalIgnoreCase))
					{
						this.ParseHeader_Schema();
					}
					entityName = this.ReadHeaderItem();
				}
				while (!string.IsNullOrEmpty(entityName));
			}
		}

		/// <summary>
		/// Hands the header's fields to the scene as a property attribute; a field the header does
		/// not hold is left out.
		/// </summary>
		internal unsafe void AddToScene(SceneNative* scene)
		{
			LcNwcPropertyAttribute attribute;
			// The attribute lives on the stack; CreatePropertyAttribute fills it and its handle is
			// destroyed below.
			Module1.CreatePropertyAttribute(&attribute);
			Module1.SetAttributeClassName((LcNwcAttribute*)&attribute, "IFC File", "LcIfcFile");
			string[][] fields =
			{
				new[] { "Description", this.Description }, new[] { "Name", this.Name },
				new[] { "Time Stamp", this.TimeStamp?.ToString("o") }, new[] { "Author", this.Author },
				new[] { "Organization", this.Organization }, new[] { "Preprocessor Version", this.PreprocessorVersion },
				new[] { "Originating System", this.OriginatingSystem }, new[] { "Authorization", this.Authorization },
				new[] { "Schema", this.Schema },
			};
			foreach (string[] field in fields)
			{
				// Each field gets its own data cell from MaterialParams.
				DataNative* data = MaterialParams.CreateData();
				MaterialParams.AddProperty(&attribute, field[0], data, MaterialParams.AddParam(field[1], data));
			}
			Module1.AddAttributeToScene(scene, (LcNwcAttribute__Handle*)(*(long*)&attribute));
			// The local handle is destroyed right after the attribute is added to the scene.
			Module1.LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)&attribute));
		}

		private static bool TestString(string a, string b)
		{
			// Case-insensitive ordinal equality.
			return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}

		[return: MarshalAs(UnmanagedType.U2)]
		private char NextChar()
		{
			// End of input reads as '\0'; a '\0' in the file reads the same way.
			if (!this.CheckBuffer())
			{
				return '\0';
			}
			return this.m_buff[this.m_buffReadPos++];
		}

		[return: MarshalAs(UnmanagedType.U2)]
		private char PeekChar()
		{
			// Does not move the read position. It relies on CheckBuffer having kept the next
			// character loaded, or the '\0' marker at end of input.
			return this.m_buff[this.m_buffReadPos];
		}

		[return: MarshalAs(UnmanagedType.U2)]
		private char NextCharConsumeComments()
		{
			char c = this.NextChar();
			if (c != '\0')
			{
				do
				{
					// Whitespace between tokens is dropped, so callers never see it.
					while (char.IsWhiteSpace(c))
					{
						c = this.NextChar();
					}
					// Looks at the next character directly in m_buff. A '/' not followed by '*' is
					// returned as an ordinary character.
					if (c != '/' || this.m_buff[this.m_buffReadPos] != '*')
					{
						return c;
					}
					if (!this.ConsumeComments())
					{
						// An unclosed comment ends input.
						return '\0';
					}
					c = this.NextChar();
				}
				while (c != '\0');
			}
			return c;
		}

		private void AssertNext([MarshalAs(UnmanagedType.U2)] char expected)
		{
			char c = this.NextCharConsumeComments();
			if (c != expected)
			{
				// A plain Exception with no message; ParseHeader does not catch it.
				throw new Exception();
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool ReadUntil(string toMatch, string[] failIf)
		{
			StringBuilder stringBuilder = new StringBuilder();
			// Whitespace and comments never reach the builder, so "HEADER ;" also matches
			// "HEADER;".
			char c = this.NextCharConsumeComments();
			if (c != '\0')
			{
				do
				{
					stringBuilder.Append(c);
					string readSoFar = stringBuilder.ToString();
					// The wanted text is tested before the fail markers, so when both end at the
					// same character the match wins.
					if (readSoFar.EndsWith(toMatch, StringComparison.OrdinalIgnoreCase))
					{
						return true;
					}
					int i = 0;
					if (0 < failIf.Length)
					{
						do
						{
							string failMarker = failIf[i];
							if (readSoFar.EndsWith(failMarker, StringComparison.OrdinalIgnoreCase))
							{
								return false;
							}
							i++;
						}
						while (i < failIf.Length);
					}
					c = this.NextCharConsumeComments();
				}
				while (c != '\0');
			}
			// End of input means no match.
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool ConsumeComments()
		{
			char c = this.NextChar();
			if (c != '\0')
			{
				do
				{
					char previous = c;
					c = this.NextChar();
					if (previous == '*' && c == '/')
					{
						return true;
					}
				}
				while (c != '\0');
			}
			return false;
		}

		private string ReadHeaderItem()
		{
			// Stops at the end of the header section, or at DATA when ENDSEC is missing.
			if (!this.ReadUntil("FILE_", new string[] { "ENDSEC;", "DATA;" }))
			{
				return null;
			}
			StringBuilder stringBuilder = new StringBuilder();
			// ReadUntil consumed the prefix, so it is put back.
			stringBuilder.Append("FILE_");
			char c = this.NextCharConsumeComments();
			if (c != '\0')
			{
				while (c != '(')
				{
					stringBuilder.Append(c);
					c = this.NextCharConsumeComments();
					if (c == '\0')
					{
						return null;
					}
				}
				// The '(' is consumed here, so each ParseHeader_ method starts at the entity's
				// first argument. For "FILE_NAME (" this returns "FILE_NAME".
				return stringBuilder.ToString().Trim();
			}
			return null;
		}

		private void ParseHeader_Description()
		{
			// For FILE_DESCRIPTION(('a','b'),'2;1') Description becomes "a, b"; the second
			// argument, the implementation level, is read and discarded.
			this.Description = string.Join(", ", this.ParseStringList());
			char c = this.NextCharConsumeComments();
			if (c != ',')
			{
				throw new Exception();
			}
			this.ParseString();
		}

		private void ParseHeader_Name()
		{
			// Arguments are read in the FILE_NAME order: name, time stamp, author, organization,
			// preprocessor version, originating system, authorization. The closing ')' is left for
			// the next ReadHeaderItem to skip.
			this.Name = this.ParseString();
			if (this.NextCharConsumeComments() != ',')
			{
				throw new Exception();
			}
			string timeStampText = this.ParseString();
			if (this.NextCharConsumeComments() != ',')
			{
				throw new Exception();
			}
			this.Author = string.Join(", ", this.ParseStringList());
			if (this.NextCharConsumeComments() != ',')
			{
				throw new Exception();
			}
			this.Organization = string.Join(", ", this.ParseStringList());
			if (this.NextCharConsumeComments() != ',')
			{
				throw new Exception();
			}
			this.PreprocessorVersion = this.ParseString();
			if (this.NextCharConsumeComments() != ',')
			{
				throw new Exception();
			}
			this.OriginatingSystem = this.ParseString();
			if (this.NextCharConsumeComments() != ',')
			{
				throw new Exception();
			}
			this.Authorization = this.ParseString();
			DateTimeOffset timeStamp = default(DateTimeOffset);
			// A "$" or unparsable time stamp leaves TimeStamp null.
			if (DateTimeOffset.TryParse(timeStampText, out timeStamp))
			{
				this.TimeStamp = timeStamp;
			}
		}

		private void ParseHeader_Schema()
		{
			// For FILE_SCHEMA(('IFC2X3')) Schema becomes "IFC2X3"; several schemas are joined with
			// ", ".
			this.Schema = string.Join(", ", this.ParseStringList());
		}

		private string ParseString()
		{
			char c = this.NextCharConsumeComments();
			// "$" (unset) and anything not starting with a quote give an empty string. The
			// character read is consumed either way.
			if (c != '$')
			{
				if (c == '\'')
				{
					StringBuilder stringBuilder = new StringBuilder();
					char strChar = this.NextChar();
					if (strChar != '\0')
					{
						do
						{
							if (strChar == '\'')
							{
								int num = this.m_buffReadPos;
								// The character after a quote is read directly from m_buff. A
								// doubled quote is one literal quote, so 'it''s' gives it's.
								if (this.m_buff[num] != '\'')
								{
									// Doubled backslashes are collapsed: 'a\\b' gives a\b.
									return stringBuilder.ToString().Replace("\\\\", "\\");
								}
								this.m_buffReadPos = num + 1;
							}
							stringBuilder.Append(strChar);
							strChar = this.NextChar();
						}
						while (strChar != '\0');
					}
					// An unterminated string gives an empty string.
					return string.Empty;
				}
				return string.Empty;
			}
			return string.Empty;
		}

		private List<string> ParseStringList()
		{
			List<string> list = new List<string>();
			char c = this.NextCharConsumeComments();
			// "$" or any start other than '(' gives an empty list.
			if (c != '$')
			{
				if (c == '(')
				{
					// "()" gives an empty list. NextChar then consumes the ')'.
					if (this.PeekChar() == ')')
					{
						this.NextChar();
						return list;
					}
					list.Add(this.ParseString());
					char separator = this.NextCharConsumeComments();
					if (separator != ')')
					{
						// ('a','b') gives ["a", "b"]. The loop also stops at any separator other
						// than ',' or ')'.
						while (separator == ',')
						{
							list.Add(this.ParseString());
							separator = this.NextCharConsumeComments();
							if (separator == ')')
							{
								break;
							}
						}
					}
					return list;
				}
				return list;
			}
			return list;
		}

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Both paths only close the reader.
                this.Release();
            }
            else
            {
                this.Release();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
	}

	/// <summary>
	/// Holds a saved-set handle with its path name. The handle passed in is owned from then on and
	/// destroyed on Dispose.
	/// </summary>
	internal unsafe class SavedSetHolder : IDisposable
	{
		private string m_set_pathname;
		private unsafe LcNwcSavedSet__Handle* m_set_handle;

		public unsafe SavedSetHolder(LcNwcSavedSet__Handle* handle, string pathName)
		{
			this.m_set_pathname = pathName;
			this.m_set_handle = handle;
		}

		private unsafe void Release()
		{
			Module1.LiNwcSavedSetDestroy(this.m_set_handle);
		}

		public unsafe LcNwcSavedSet__Handle* GetHandle()
		{
			return this.m_set_handle;
		}

		public string Name()
		{
			return this.m_set_pathname;
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Either path ends in LiNwcSavedSetDestroy on the same handle.
                Module1.LiNwcSavedSetDestroy(this.m_set_handle);
            }
            else
            {
                this.Release();
            }
        }

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
