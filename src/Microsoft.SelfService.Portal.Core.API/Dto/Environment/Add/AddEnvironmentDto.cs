/*
 * Input for creating an environment, carrying only its name.
 */
namespace Microsoft.SelfService.Portal.Core.API.Dto.Environment.Add
{
    public class AddEnvironmentDto
    {
        [Column(Order = 1)]
        public string? Name { get; set; }
    }
}
