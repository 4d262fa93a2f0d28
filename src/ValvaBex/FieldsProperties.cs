/*
 * Reads an object's public instance properties by reflection and keeps, for each runtime type, a
 * list of those whose values are plain data, each with its name, its getter and a matching
 * LtNwcDataType__tag. GetFields looks in the cache, and on the first call for a type it fills a
 * new list through CollectFields. Later objects of the same type get that list without any
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ValvaBex
{
    public class Field
    {
        public string m_name;
        /// <summary>
        /// Public parameterless getter of the property, used to read its value from an object of
        /// the cached type.
        /// </summary>
        public MethodInfo m_method;
        public LtNwcDataType__tag m_type;
    }

    internal class FieldsProperties
    {
        public List<Field> GetFields(object element)
        {
            List<Field> fields = null;
            Type type = element.GetType();
            // The key is the runtime type, not the declared one, so a derived object gets its own
            // list that includes its extra properties.
            if (!m_cache.TryGetValue(type, out fields))
            {
                fields = new List<Field>();
                // The list is cached before it is filled and is handed out shared, so a caller
                // that changes it changes it for every later object of that type.
                m_cache.Add(type, fields);
                CollectFields(type, fields);
            }
            return fields;
        }

        private readonly Dictionary<System.Type, List<Field>> m_cache = new Dictionary<Type, List<Field>>();

        private void CollectFields(System.Type type, List<Field> into)
        {
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo propertyInfo in properties)
            {
                // Only readable public instance properties with a parameterless concrete getter
                // and a bool, int, double, string or enum value are kept. Indexers are dropped
                // because their getters take arguments.
                if (!propertyInfo.CanRead)
                    continue;
                // These names are dropped by name alone, whatever their type.
                switch (propertyInfo.Name)
                {
                    case "IsReadOnly":
                        continue;
                    case "Pinned":
                        continue;
                    case "IsValidObject":
                        continue;
                }
                // Any property whose name starts with Parameters is dropped, for example both
                // Parameters and ParametersMap.
                if(propertyInfo.Name.StartsWith("Parameters"))
                    continue;
                MethodInfo getMethod = propertyInfo.GetGetMethod();
                if (getMethod == null || getMethod.IsAbstract || getMethod.GetParameters().Length != 0)
                    continue;
                LtNwcDataType__tag dataType = default(LtNwcDataType__tag);
                Type propertyType = propertyInfo.PropertyType;
                if (propertyType == typeof(bool))
                {
                    dataType = LtNwcDataType__tag.LT_NWC_DATA_TYPE_BOOL;
                }
                else if (propertyType == typeof(int))
                {
                    dataType = LtNwcDataType__tag.LT_NWC_DATA_TYPE_I32;
                }
                else if (propertyType == typeof(double))
                {
                    dataType = LtNwcDataType__tag.LT_NWC_DATA_TYPE_R64;
                }
                else if (propertyType == typeof(string))
                {
                    dataType = LtNwcDataType__tag.LT_NWC_DATA_TYPE_STRING;
                }
                else if (!propertyType.IsClass)
                {
                    // A value type that is none of the four types above is kept only if it is an
                    // enum; long, float or Nullable<int> have ValueType as their base type and are
                    // skipped.
                    if (propertyType.BaseType != typeof(Enum))
                        continue;
                    dataType = LtNwcDataType__tag.LT_NWC_DATA_TYPE_ENUM;
                }
                else
                {
                    // Other classes (ids, categories, the document, ...) have no data type.
                    continue;
                }
                into.Add(new Field
                {
                    m_name = propertyInfo.Name,
                    m_method = getMethod,
                    m_type = dataType
                });
            }
        }
    }
}
