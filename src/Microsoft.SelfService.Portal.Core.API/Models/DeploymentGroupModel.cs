/*
 * A group of deployments made from one template. TemplateId is the key behind the Template
 * navigation, and Deployments holds the group's DeploymentModel rows.
 */
using Microsoft.SelfService.Portal.Core.API.Extensions.Dataannotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Microsoft.SelfService.Portal.Core.API.Models
{
    public class DeploymentGroupModel : BaseModel
    {
        [Column(Order = 2)]
        public Guid TemplateId { get; set; }
        [Column(Order = 4)]
        [DefaultValueSql("'New'")]
        public string Status { get; set; }

        public TemplateModel Template { get; set; }

        public ICollection<DeploymentModel> Deployments { get; set; }
    }
}
