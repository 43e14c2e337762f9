using System;
using System.ComponentModel.DataAnnotations.Schema; ///this is needed to configure models

namespace Microsoft.SelfService.Portal.Core.API.Dto.DeploymentGroup.Add
{
    public class AddDeploymentGroupDto
    {
        [Column(Order = 1)]
        public Guid TemplateId { get; set; }

        [Column(Order = 2)]
        public string Status { get; set; }  
    }
}
