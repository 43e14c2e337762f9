/*
 * Summary template view with Id and name.
 */
namespace Microsoft.SelfService.Portal.Core.API.Dto.Template.Get
{
    public class GetTemplateDto : BaseDto
    {
        public string? Name { get; set; }
    }
}
