/*
 * Detailed template view: name, cloud template text, version, description and JSON payload, plus
 * audit fields; it is nested in deployment group details.
 */
namespace Microsoft.SelfService.Portal.Core.API.Dto.Template.Get
{
    public class GetTemplateDetailsDto : BaseDetailsDto
    {
        public string? Name { get; set; }
        public string? CloudTemplate { get; set; }
        public string? Version { get; set; }
        public string? Description { get; set; }
        public string? JSONData { get; set; }
    }
}
