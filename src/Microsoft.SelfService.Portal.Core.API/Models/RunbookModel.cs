/*
 * Describes a named runbook with a description; JobModel and EventModel rows refer back to it
 * through their RunbookId.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Microsoft.SelfService.Portal.Core.API.Models;

public class RunbookModel : BaseModel
{
    [Column(Order = 1)]
    public string? Name { get; set; }

    [Column(Order = 2)]
    public string? Description { get; set; }

    // Navigation property
    public ICollection<JobModel>? Jobs { get; set; }
    public ICollection<EventModel>? Events { get; set; }
}
