/*
 * Ways an integration receives entries, with explicit values 0 to 7; unlike most enums here it has
 * no byte base type, so it uses int storage, and Unknown is described as never valid.
 */
using System.ComponentModel;

namespace Evvovel.Core.Data.Shared
{
    public enum IntegrationEntryMethod
    {
        [Description(@"There should never be an entry type with this value")]
        Unknown = 0,
        [Description(@"External API")]
        Api = 1,
        [Description(@"Next Tech")]
        NextTech = 2,
        [Description(@"Promptly")]
        Promptly = 3,
        [Description(@"Direct connection using SQL Server")]
        DirectSQLServer = 4,
        [Description(@"SFTP using CSV")]
        SFTPCSV = 5,
        [Description("Mod Med")]
        ModMed = 6,
        [Description("Webhook")]
        Webhook = 7,
    }
}
