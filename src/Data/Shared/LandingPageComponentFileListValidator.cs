/*
 * Validates a file-list component: the type tag must match, the item list must be present and
 * non-empty, and each item must have a URL and a title.
 */
using FluentValidation;

namespace Evvovel.Core.Data.Shared;

/// <summary>
/// Landing Page Component File List Validator
/// </summary>
public class LandingPageComponentFileListValidator : AbstractValidator<LandingPageComponentFileList>
{
    /// <summary>
    /// Constructor
    /// </summary>
    public LandingPageComponentFileListValidator()
    {
        // No custom message is set here, so a mismatched tag reports the default FluentValidation
        // text.
        RuleFor(x => x.LandingPageComponentType).Equal(LandingPageComponentType.LandingPage_Component_FileList);

        //required
        RuleFor(x => x.FileListItems).NotNull().NotEmpty();

        //rules for sublist
        RuleForEach(x => x.FileListItems).SetValidator(new FileListItemValidator());
    }
}

/// <summary>
/// Both fields must be non-null and not blank.
/// </summary>
public class FileListItemValidator : AbstractValidator<FileListItem>
{
    public FileListItemValidator()
    {
        RuleFor(x => x.URL).NotEmpty();
        RuleFor(x => x.Title).NotEmpty();
    }
}
