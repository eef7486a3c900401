/*
 * Pairs an episode's Guid with a video ID, as used by ChildJourney.CustomVideos; the validator
 * rejects an empty Guid and a null or empty video ID.
 */
using System;
using System.Runtime.Serialization;
using Evvovel.Core.Data.Shared;
using FluentValidation;
namespace Evvovel.Core.Data.Shared
{
    [DataContract]
    [EvvovelEFDataType]
    [Validator(typeof(VideoOverrideValidator))]
    public class VideoOverride
    {
        [DataMember]
        public Guid Episode { get; set; }
        [DataMember]
        public string VideoId { get; set; }
    }

    public class VideoOverrideValidator : AbstractValidator<VideoOverride>
    {
        public VideoOverrideValidator()
        {
            RuleFor(x => x.Episode).NotEmpty();
            RuleFor(x => x.VideoId).NotEmpty();
        }
    }
}
