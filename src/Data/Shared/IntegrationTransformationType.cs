/*
 * Byte-backed kinds of integration transformation, each with an explicit number and a Description
 * of its effect, Unknown being zero and never expected. Explicit numbers keep stored values stable
 * if members move. Values 1 and 6 to 10 all resolve a child journey: 1 through the medical
 * procedures service, the others through lists held in the transformation definition.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum IntegrationTransformationType : byte
    {
        [Description(@"There should never be a transformation with this type")]
        Unknown = 0,
        [Description(@"This will use the medical procedures service to get the child journey")]
        TransformProcedureMapper = 1,
        [Description(@"This will directly map an input field to an output field. No transformation occurs.")]
        TransformDirectMap = 2,
        [Description(@"This will create a campaign variable output based on the input")]
        TransformVariable = 3,
        [Description(@"This will generate a new Guid as an output")]
        TransformGenerateNewId = 4,
        [Description(@"This will transform a string input to make an accurately formatted phone number")]
        TransformFormatPhoneNumber = 5,
        /// <summary>
        /// Values 6 to 9 differ only in the lookup key: procedure alone, then adding location,
        /// location and provider, or provider.
        /// </summary>
        [Description(@"This will look up a child journey based on a pre-defined list of procedures that live in the transformation definition")]
        TransformProcedureListMapper = 6,
        [Description(@"This will look up a child journey based on a pre-defined list of procedure and location that live in the transformation definition")]
        TransformProcedureLocationMapper = 7,
        [Description(@"This will look up a child journey based on a pre-defined list of procedure, Location, and provider that live in the transformation definition")]
        TransformProcedureLocationProviderMapper = 8,
        [Description(@"This will look up a child journey based on a pre-defined list of procedure and provider that live in the transformation definition")]
        TransformProcedureProviderMapper = 9,
        [Description(@"This will look up a child journey based on first verifying the member has/has not a valid procedure.  If not, then look at ConsultReason for valid childJourneyId in transformation definition")]
        TransformProcedureConsultReasonMapper = 10,
        /// <summary>
        /// TransformFirstName, unlike the mappers, yields the first name variable rather than a
        /// child journey.
        /// </summary>
        [Description(@"Transforms an input column to the first name variable while fixing letter case.")]
        TransformFirstName = 11
    }
}
