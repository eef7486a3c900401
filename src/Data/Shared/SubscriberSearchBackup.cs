using System.ComponentModel.DataAnnotations;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// This is used to backup the subscriber search table. We are having
/// possible problems with multiple people simultaneously opening search to move subscriber
/// when the search table has something in it that was unexpected. This will table will never
/// be part of the core batch process and is soley used during mailing wizards operations.
/// </summary>
public class SubscriberSearchBackup : TablePrerequisite
{
    /// <summary>
    /// The only field beyond the shared table columns, so each backup row holds one phone number.
    /// </summary>
    public string PhoneNumber { get; set; }

}
