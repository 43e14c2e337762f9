/*
 * Input for renaming an environment, mapped both ways with EnvironmentModel.
 */
namespace Microsoft.SelfService.Portal.Core.API.Dto.Environment.Edit
{
    public class EditEnvironmentDto
    {
        [Column(Order = 1)]
        public string? Name { get; set; }
    }
}
