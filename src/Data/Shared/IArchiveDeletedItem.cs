/*
 * Gives a model a settable IsDeleted flag, so code can set and read a deletion marker through this
 * interface alone.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Newtonsoft.Json;
using System.Net.Http;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using FluentValidation.Results;

namespace Evvovel.Core.Data.Shared
{
    public interface IArchiveDeletedItem
    {
        bool IsDeleted { get; set; }
    }
}
