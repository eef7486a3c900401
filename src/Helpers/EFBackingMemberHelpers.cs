/*
 * Stores attribute-marked properties of an object as JSON text in string backing members, and
 * reads them back. For each instance property, public or not, that carries
 * EFBackingMemberAttribute, SetBackingValues serializes the current value into the member named by
 * the attribute's FieldName. SetProperties deserializes that text into the property's own type, so
 * calling the first and later the second restores the values. GetBackingMember finds the named
 * member by reflection, walking up base types, and the get and set helpers read or write it as
 * either a property or a field.
 */
using Evvovel.Core.Data.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Evvovel.Core.Helpers
{
    public static class EFBackingMemberHelpers
    {
        /// <summary>
        /// Each marked property is serialized on its own. A null property value becomes the JSON
        /// text null, which SetProperties later turns back into null.
        /// </summary>
        public static void SetBackingValues(object obj)
        {
            if (obj != null)
            {
                var props = GetPropertiesWithBackingValues(obj.GetType());
                foreach (var propertyInfo in props)
                {
                    var jsonObj = JsonHelper.SerializeToJson(propertyInfo.GetValue(obj));
                    SetBackingValue(obj, propertyInfo, jsonObj);
                }
            }
        }

        /// <summary>
        /// Overwrites every marked property from its backing text. A backing member holding null is
        /// deserialized as null, and that null is written to the property rather than leaving it
        /// unchanged.
        /// </summary>
        public static void SetProperties(object obj)
        {
            if (obj != null)
            {
                var props = GetPropertiesWithBackingValues(obj.GetType());
                foreach (var propertyInfo in props)
                {
                    var value = GetBackingValue(obj, propertyInfo);
                    var val = JsonHelper.DeserializeFromJson(value, propertyInfo.PropertyType);
                    propertyInfo.SetValue(obj, val);
                }
            }
        }

        /// <summary>
        /// Only properties that carry EFBackingMemberAttribute are returned, whether they are
        /// public or not.
        /// </summary>
        internal static System.Collections.Generic.List<System.Reflection.PropertyInfo> GetPropertiesWithBackingValues(System.Type type)
        {
            if (type == null)
            {
                throw new System.ArgumentNullException("Type must not be null");
            }

            return type.GetProperties(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Where(m => m.GetCustomAttribute<EFBackingMemberAttribute>() != null)
                .ToList();
        }

        /// <summary>
        /// The property must carry EFBackingMemberAttribute. A string field or string property with
        /// the attribute's name is looked for on type first, and a field wins when both exist.
        /// These reflection calls do not return non-public members declared on base classes. So
        /// when no member of that name exists at all, the search repeats on the base type, and the
        /// not-found error is thrown only at the root.
        /// </summary>
        internal static System.Reflection.MemberInfo GetBackingMember(System.Type type, PropertyInfo property)
        {
            if (type == null)
            {
                throw new System.ArgumentNullException("Type must not be null");
            }

            var backingAttribute = property.GetCustomAttribute<EFBackingMemberAttribute>();
            var backingName = backingAttribute.FieldName;

            PropertyInfo[] properties;
            FieldInfo[] fields;

            properties = type.GetProperties(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            fields = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            var strProperty = properties.FirstOrDefault(m => m.PropertyType == typeof(string) && m.Name == backingName);
            var strField = fields.FirstOrDefault(m => m.FieldType == typeof(string) && m.Name == backingName);

            if (strField == null && strProperty == null)
            {
                strField = fields.FirstOrDefault(m => m.Name == backingName);
                strProperty = properties.FirstOrDefault(m => m.Name == backingName);

                // A member of that name that is not a string is reported below rather than searched
                // for further up.
                if (type.BaseType != null && strField == null && strProperty == null)
                {
                    return GetBackingMember(type.BaseType, property);
                }

                if (strField != null)
                {
                    throw new System.ArgumentException($"The backing field of {property.Name} in {property.DeclaringType.Name} must be a string");
                }

                if (strProperty != null)
                {
                    throw new System.ArgumentException($"The backing property of {property.Name} in {property.DeclaringType.Name} must be a string");
                }

                throw new System.ArgumentException($"The backing member of {property.Name} in {property.DeclaringType.Name} was not found");
            }

            return strField != null ? strField : strProperty;
        }

        /// <summary>
        /// Reads the backing member found for the object's runtime type. A null value passes
        /// through as null, and any non-string value is rejected.
        /// </summary>
        internal static string GetBackingValue(object obj, PropertyInfo property)
        {
            MemberInfo backingMember = GetBackingMember(obj.GetType(), property);
            object? val = null;

            if (backingMember is PropertyInfo backProp)
            {
                val = backProp.GetValue(obj);
            }
            else if (backingMember is FieldInfo backField)
            {
                val = backField.GetValue(obj);
            }
            else
            {
                throw new System.InvalidOperationException("Backing member for Entity Framework must be a property or field");
            }

            if (val == null)
            {
                return null;
            }

            if (val is string strVal)
            {
                return strVal;
            }

            throw new System.InvalidOperationException("The backing field value is not a string");
        }

        /// <summary>
        /// Does nothing when obj is null. The value is written as is, so it must suit the backing
        /// member, which the lookup already requires to be a string.
        /// </summary>
        internal static void SetBackingValue(object obj, PropertyInfo property, object value)
        {
            if (obj != null)
            {
                MemberInfo backingMember = GetBackingMember(obj.GetType(), property);

                if (backingMember is PropertyInfo backProp)
                {
                    backProp.SetValue(obj, value);
                }
                else if (backingMember is FieldInfo backField)
                {
                    backField.SetValue(obj, value);
                }
                else
                {
                    throw new System.InvalidOperationException("Backing member for Entity Framework must be a property or field");
                }
            }
        }
    }
}
