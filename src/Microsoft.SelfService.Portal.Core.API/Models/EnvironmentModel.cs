/*
 * Describes a named environment and whether it is cloud enabled; its domains are reached through
 * EnvironmentDomainsModel pairing rows.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Microsoft.SelfService.Portal.Core.API.Models;

public class EnvironmentModel : BaseModel
{
    [Column(Order = 1)]
    public string? Name { get; set; }

    [Column(Order = 2)]
    public bool CloudEnabled { get; set; }

    public ICollection<EnvironmentDomainsModel>? EnvironmentDomains { get; set; }
}
