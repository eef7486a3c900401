namespace Evvovel.Core.Data.Shared
{
    /// <summary>
    /// This interface defines the methods for all Builders implementing this interface to follow.
    /// </summary>
    public interface ILandingPageComponentBuilder
    {

        /// <summary>
        /// Build function is called by consumer and runs from top to bottom of the class runs any necessary validation
        /// and then returns the finished object.
        /// </summary>
        /// <param name="validate"></param>
        /// <returns></returns>
        ILandingPageComponent Build(bool validate = true);

        /// <summary>
        /// Defines a required variable.  If part of the input variables are required make the parameter consumer in the builder and 
        /// call RequiresVariable inside for each possible
        /// </summary>
        /// <param name="variable"></param>
        /// <returns></returns>
        ILandingPageComponent RequiresVariable(ICampaignVariable variable);


    }
}
