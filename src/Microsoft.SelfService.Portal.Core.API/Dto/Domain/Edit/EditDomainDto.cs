/*
 * Input for editing a domain, with the same three name fields as AddDomainDto, mapped both ways
 * with DomainModel.
 */
namespace Microsoft.SelfService.Portal.Core.API.Dto.Domain.Edit
{
    public class EditDomainDto
    {
        [Column(Order = 1)]
        public string? Name { get; set; }

        [Column(Order = 2)]
        public string? FQDN { get; set; }

        [Column(Order = 3)]
        public string? NetBIOS { get; set; }
    }
}
