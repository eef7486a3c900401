/*
 * Holds one string constant naming the migration data field.
 */
namespace Evvovel.Core.Globals.Constants
{    
	public static class V1V2MigrationFieldNames
	{
        public const string MigrationData = "Migration Data";
    }
}
