/*
 * Root DTO that gives every derived type a Guid Id whose SQL default expression is NEWID().
 */
using Microsoft.SelfService.Portal.Core.API.Extensions.Dataannotations;

namespace Microsoft.SelfService.Portal.Core.API.Dto
{
    public class BaseDto
    {
        [Column(Order = 1)]
        [DefaultValueSql("NEWID()")]
        public Guid Id { get; set; }
    }
}
