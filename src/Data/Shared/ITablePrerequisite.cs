namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// The members of <see cref="TablePrerequisite"/>: a common base for auditing etc
    /// </summary>
    public interface ITablePrerequisite : IGloballyUnique, IVersionable, IAuditable
    {
    }
}
