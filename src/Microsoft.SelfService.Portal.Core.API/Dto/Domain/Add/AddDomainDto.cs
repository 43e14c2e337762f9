/*
 * Input for creating a domain from a display name, a fully qualified name and a NetBIOS name.
 */
namespace Microsoft.SelfService.Portal.Core.API.Dto.Domain.Add
{
    public class AddDomainDto
    {
        [Column(Order = 1)]
        public string? Name { get; set; }

        [Column(Order = 2)]
        public string? FQDN { get; set; }

        [Column(Order = 3)]
        public string? NetBIOS { get; set; }
    }
}
