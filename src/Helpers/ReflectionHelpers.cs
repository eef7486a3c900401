using System.Linq.Expressions;
using Evvovel.Core.Data.Shared;
using System.Reflection;
using System.Text;

namespace Evvovel.Core.Helpers;

public static class ReflectionHelpers
{
    /// <summary>
    /// Returns every type in the given assemblies, or in all loaded assemblies when none are
    /// passed, that carries the attribute directly or through inheritance.
    /// </summary>
    public static Type[] GetAllWithAttribute(Type attribute, IEnumerable<Assembly>? assemblies = null)
    {
        var result = new List<Type>();

        try
        {
            assemblies ??= AppDomain.CurrentDomain.GetAssemblies();

            // An assembly whose types cannot be loaded is skipped in full, so one broken assembly
            // only removes its own types from the result.
            foreach (var assembly in assemblies)
                try
                {
                    result.AddRange(assembly.GetTypes());
                }
                catch (Exception)
                {
                    //ignored
                }

            result = result.Where(p => p.HasAttribute(attribute, true)).ToList();

            return result.ToArray();
        }
        catch (ReflectionTypeLoadException ex)
        {
            var sb = new StringBuilder();
            foreach (var exSub in ex.LoaderExceptions)
            {
                sb.AppendLine(exSub.Message);
                if (exSub is FileNotFoundException exFileNotFound)
                    if (!string.IsNullOrEmpty(exFileNotFound.FusionLog))
                    {
                        sb.AppendLine("Fusion Log:");
                        sb.AppendLine(exFileNotFound.FusionLog);
                    }

                sb.AppendLine();
            }

            var errorMessage = sb.ToString();
            throw new Exception(errorMessage);
        }
    }


    /// <summary>
    /// Retrieves the types that implement an interface type or are inheriting from a base type.
    /// </summary>
    /// <param name="type">A base type or an interface type that its inheritors/implementors will be retrieved.</param>
    /// <param name="assemblies">
    /// A collection of assemblies to search for the inheritors/implementors of
    /// the <paramref name="type"/>.
    /// </param>
    public static Type[] GetAllOfType(this Type type, IEnumerable<Assembly>? assemblies = null)
    {
        assemblies ??= AppDomain.CurrentDomain.GetAssemblies();

        var result = new List<Type>();

        try
        {
            foreach (var assembly in assemblies)
                try
                {
                    result.AddRange(assembly.GetTypes());
                }
                catch (Exception)
                {
                    //ignore
                }

            result = result.Where(p => type.IsAssignableFrom(p)).Where(c => c != type).ToList();

            return result.ToArray();
        }
        catch (ReflectionTypeLoadException ex)
        {
            var sb = new StringBuilder();
            foreach (var exSub in ex.LoaderExceptions)
            {
                sb.AppendLine(exSub.Message);
                if (exSub is FileNotFoundException exFileNotFound)
                    if (!string.IsNullOrEmpty(exFileNotFound.FusionLog))
                    {
                        sb.AppendLine("Fusion Log:");
                        sb.AppendLine(exFileNotFound.FusionLog);
                    }

                sb.AppendLine();
            }

            var errorMessage = sb.ToString();
            throw new Exception(errorMessage);
        }
    }

    /// <summary>
    /// Builds one instance of every concrete type found by GetAllOfType; a type without a public
    /// parameterless constructor, or one that cannot be cast to T, is silently left out.
    /// </summary>
    public static List<T> CreateInstancesOf<T>(this Type type, IEnumerable<Assembly>? assemblies = null)
    {
        assemblies ??= AppDomain.CurrentDomain.GetAssemblies();

        var result = new List<T>();


        // Abstract types are filtered here because Activator cannot create them, and interfaces
        // count as abstract too.
        var types = GetAllOfType(type, assemblies).Where(c => !c.IsAbstract);

        foreach (var instanceType in types)
            try
            {
                var instance = (T)Activator.CreateInstance(instanceType);
                result.Add(instance);
            }
            catch (Exception)
            {
                //ignored
            }

        return result;
    }

    /// <summary>
    ///     Maps common property values of a source class to a target class.
    /// </summary>
    /// <typeparam name="T">Target object</typeparam>
    /// <typeparam name="TU">Source object</typeparam>
    public static T Map<T, TU>(this T target, TU source)
        where T : class
    {
        // Only writable target properties are considered, and a source property is matched by name
        // alone, so a name match with an unassignable type throws from SetValue.
        target.GetType().GetProperties().Where(x => x.CanWrite).ToList().ForEach(prop =>
        {
            //Get instance of the property in object
            var sourceProperty = source.GetType().GetProperty(prop.Name);
            if (sourceProperty != null)
            {
                var value = sourceProperty.GetValue(source, null);
                target.GetType().GetProperty(prop.Name)!.SetValue(target, value, null);
            }
        });
        // Return the target so it can be used like:
        // var model = new ModelObject().Map(viewModel);
        return target;
    }

    /// <summary>
    /// The method must return a Task; a Task&lt;T&gt; result is read through reflection. A plain
    /// Task yields the runtime's placeholder result object when it is an async method's task, and
    /// null when it has no result at all, such as Task.CompletedTask.
    /// </summary>
    public static async Task<object> InvokeAsync(this MethodInfo method, object obj, params object[]? parameters)
    {
        var task = (Task)method.Invoke(obj, parameters);

        // Awaiting first lets any exception from the invoked method surface before Result is read,
        // so no blocking wait occurs.
        await task.ConfigureAwait(false);

        var resultProperty = task.GetType().GetProperty("Result");
        return resultProperty?.GetValue(task);
    }

    /// <summary>
    /// Checks only attributes declared on the called method itself, because inheritance is turned
    /// off.
    /// </summary>
    public static bool HasAttribute(this Expression<Action> expression, Type attribute)
    {
        var method = MethodOf(expression);
        var attributes = method.GetCustomAttributes(attribute, false);
        return attributes.Any();
    }

    public static bool HasAttribute(this Type type, Type attribute, bool includeInherited)
    {
        var attributes = type.GetCustomAttributes(attribute, includeInherited);
        return attributes.Any();
    }

    public static bool HasAttribute(this MethodInfo method, Type attribute, bool includeInherited)
    {
        var attributes = method.GetCustomAttributes(attribute, includeInherited);
        return attributes.Any();
    }

    public static MethodInfo MethodOf(Expression<Action> expression)
    {
        // The lambda body must be a direct method call such as () => x.Foo(); any other body fails
        // this cast.
        return ((MethodCallExpression)expression.Body).Method;
    }
}
