/*
 * Summary runbook view with Id, name and description.
 */
namespace Microsoft.SelfService.Portal.Core.API.Dto.Runbook.Get
{
    public class GetRunbookDto : BaseDto
    {
        [Column(Order = 1)]
        public string? Name { get; set; }

        [Column(Order = 2)]
        public string? Description { get; set; }
    }
}
