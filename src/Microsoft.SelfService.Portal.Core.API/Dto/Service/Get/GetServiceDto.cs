/*
 * Summary service view with Id and name, mapped only from ServiceModel.
 */
namespace Microsoft.SelfService.Portal.Core.API.Dto.Service.Get
{
    public class GetServiceDto : BaseDto
    {
        [Column(Order = 1)]
        public string? Name { get; set; }
    }
}
