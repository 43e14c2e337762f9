/*
 * One deployment, joining a DeploymentGroupModel to a VirtualMachineModel, with a free-text
 * status, a JSON payload string and the jobs run for it.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Microsoft.SelfService.Portal.Core.API.Models
{
    public class DeploymentModel : BaseModel
    {
        [Column(Order = 2)]
        public Guid DeploymentGroupId { get; set; }
        [Column(Order = 3)]
        public Guid VirtualMachineId { get; set; }
        [Column(Order = 4)]
        public string Status { get; set; }
        /// <summary>
        /// Stored as raw text; nothing here parses or validates it.
        /// </summary>
        [Column(Order = 5)]
        public string JSONData { get; set; }

        public DeploymentGroupModel DeploymentGroup { get; set; }
        public VirtualMachineModel VirtualMachine { get; set; }

        public ICollection<JobModel> Jobs { get; set; }
    }
}
