/*
 * Describes a domain with Name, FQDN and NetBIOS text, linked to environments through
 * EnvironmentDomainsModel rows and to the VirtualMachineModel rows whose DomainID points to it.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Microsoft.SelfService.Portal.Core.API.Models;

public class DomainModel : BaseModel
{
    [Column(Order = 1)]
    public string? Name { get; set; }

    [Column(Order = 2)]
    public string? FQDN { get; set; }

    [Column(Order = 3)]
    public string? NetBIOS { get; set; }

    // Navigation property
    public ICollection<EnvironmentDomainsModel>? EnvironmentDomains { get; set; }
    public ICollection<VirtualMachineModel>? VirtualMachines { get; set; }
}
