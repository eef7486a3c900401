/*
 * Declares attributes that tag classes and properties with metadata, and the static helpers that
 * read one of them at run time. ValidatorAttribute names a FluentValidation validator type for a
 * class. Its helpers look the attribute up by reflection and create a new validator instance on
 * every call, through a parameterless constructor. Validate goes through GetValidator(object),
 * which uses the runtime type and then calls GetValidator(Type); HasValidator is just a null test
 * on that same lookup. The other attributes only hold the values passed to their constructors.
 */
using FluentValidation;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Inherited is true, and Attribute.GetCustomAttribute searches base classes by default, so a
/// subclass with no attribute of its own resolves to its base class's validator.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
public sealed class ValidatorAttribute : Attribute
{
    public Type ValidatorType { get; private set; }

    public ValidatorAttribute(Type validatorType)
    {
        ValidatorType = validatorType;
    }

    /// <summary>
    /// Returns the validator that has been 
    /// attached to the type of this object
    /// </summary>
    /// <param name="obj"></param>
    public static IValidator GetValidator(object obj)
    {
        if (obj == null) return null;

        return GetValidator(obj.GetType());
    }

    /// <summary>
    /// Returns the validator that has been 
    /// attached to this type
    /// </summary>
    /// <param name="type"></param>
    public static IValidator GetValidator(Type type)
    {
        if (type == null) return null;
        ValidatorAttribute att = Attribute.GetCustomAttribute(type,
        typeof(ValidatorAttribute)) as
        ValidatorAttribute;

        if (att == null || att.ValidatorType == null) return null;

        // The validator type needs a public parameterless constructor. If the type does not
        // implement IValidator, the `as` cast yields null, and HasValidator then reports false.
        return Activator.CreateInstance(att.ValidatorType) as
        IValidator;
    }

    /// <summary>
    /// This overload looks the attribute up on the compile-time type TModel, not on an instance's
    /// runtime type, so a derived object passed as its base type finds the base's validator.
    /// </summary>
    public static IValidator<TModel> GetValidator<TModel>()
    {
        ValidatorAttribute att = Attribute.GetCustomAttribute(typeof(TModel),
        typeof(ValidatorAttribute)) as
        ValidatorAttribute;

        if (att == null || att.ValidatorType == null) return null;

        return Activator.CreateInstance(att.ValidatorType) as
        IValidator<TModel>;
    }

    /// <summary>
    /// Validates the specified Object.
    /// </summary>    
    /// <param name="throwWhenNotValid"> should this throw an exception when object is invalid. 
    /// throws with error messages</param>
    /// <returns>true if valid; false or throws exception if not.</returns>
    public static bool Validate<T>(T obj, bool throwWhenNotValid = true)
    {
        IValidator objValidator = GetValidator(obj);
        // A null obj finds no validator, so it lands here, and the message falls back to typeof(T)
        // for the type name.
        if (objValidator == null)
            throw new ValidationException("Validator for type " + (obj?.GetType() ?? typeof(T)).ToString() + " not found");
        ValidationContext<T> context = new ValidationContext<T>(obj);
        var res = objValidator.Validate(context);
        // The validator only throws when the result is invalid and throwWhenNotValid is true. For
        // example, an invalid object with throwWhenNotValid false returns false instead of
        // throwing.
        if (!res.IsValid & throwWhenNotValid)
        {
            // The failure list is carried on the exception, so callers can read each error, not
            // only the message text.
            throw new ValidationException("Validation Errors For: " + obj.GetType().Name, res.Errors, true);
        }

        return res.IsValid;
    }

    public static bool HasValidator(Type type)
    {
        if (GetValidator(type) == null)
        {
            return false;
        }

        return true;
    }
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
public class EvvovelEFDataTypeAttribute : Attribute
{
}

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public sealed class EFBackingMemberAttribute : Attribute
{
    public EFBackingMemberAttribute(string fieldName)
    {
        FieldName = fieldName;
    }

    public string FieldName { get; set; }
}

/// <summary>
/// No AttributeUsage is declared here, so the language defaults apply: any target, one per element,
/// inherited.
/// </summary>
public class NotDataMemberAttribute : Attribute
{
}

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
public class EvvovelIdReferenceAttribute : Attribute
{
    /// <summary>
    /// This constructor leaves ReferenceTypeParent, ParentIdPropertyName and ChildPropertyName
    /// null.
    /// </summary>
    public EvvovelIdReferenceAttribute(Type referencesType, bool allowDefaultId = false)
    {
        ReferenceType = referencesType;
        AllowDefaultId = allowDefaultId;
    }

    public EvvovelIdReferenceAttribute(Type referenceType, Type referenceTypeParent, string parentIdPropertyName, string childPropertyName, bool allowDefaultId = false)
    {
        ReferenceType = referenceType;
        AllowDefaultId = allowDefaultId;
        ReferenceTypeParent = referenceTypeParent;
        ParentIdPropertyName = parentIdPropertyName;
        ChildPropertyName = childPropertyName;
    }

    public Type ReferenceType { get; set; }

    public bool AllowDefaultId { get; set; }

    public Type ReferenceTypeParent { get; set; }

    public string ParentIdPropertyName { get; set; }

    public string ChildPropertyName { get; set; }
}
