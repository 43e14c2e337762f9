/*
 * Detailed service view with name, type and audit fields.
 */
namespace Microsoft.SelfService.Portal.Core.API.Dto.Service.Get
{
    public class GetServiceDetailsDto : BaseDetailsDto
    {
        [Column(Order = 1)]
        public string? Name { get; set; }

        [Column(Order = 2)]
        public string? Type { get; set; }
    }
}
