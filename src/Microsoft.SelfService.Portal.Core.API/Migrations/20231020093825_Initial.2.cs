using Microsoft.EntityFrameworkCore.Migrations;

namespace Microsoft.SelfService.Portal.Core.API.Migrations
{
    public partial class Initial : Migration
    {
    }
}
