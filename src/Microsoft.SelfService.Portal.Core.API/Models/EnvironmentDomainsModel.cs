/*
 * Pairs one environment with one domain, so an environment can hold many domains and a domain can
 * sit in many environments.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Microsoft.SelfService.Portal.Core.API.Models;

public class EnvironmentDomainsModel : BaseJunctionModel
{
    [Column(Order = 0)]
    public Guid EnvironmentId { get; set; }

    // Navigation property
    public EnvironmentModel? Environment { get; set; }

    [Column(Order = 1)]
    public Guid DomainId { get; set; }

    // Navigation property
    public DomainModel? Domain { get; set; }
}
