/*
 * Summary environment view with Id and name.
 */
namespace Microsoft.SelfService.Portal.Core.API.Dto.Environment.Get
{
    public class GetEnvironmentDto : BaseDto
    {
        [Column(Order = 1)]
        public string? Name { get; set; }
    }
}
