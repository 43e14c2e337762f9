/*
 * AutoMapper profile that registers the model and DTO conversions. Most pairs are registered in
 * both directions, so a DTO can be read out and written back. The one-way maps are to
 * GetEnvironmentDomainDto, to GetServiceDto and from EnvironmentDomainsModel to
 * GetEnvironmentDomainDetailsDto, each from its model, and from EditDeploymentGroupDto to its
 * model. Members are matched by name, and nested DTO properties resolve through the other maps
 * registered here.
 */
using AutoMapper;

using Microsoft.SelfService.Portal.Core.API.Dto;
using Microsoft.SelfService.Portal.Core.API.Dto.Deployment.Add;
using Microsoft.SelfService.Portal.Core.API.Dto.Deployment.Edit;
using Microsoft.SelfService.Portal.Core.API.Dto.Deployment.Get;
using Microsoft.SelfService.Portal.Core.API.Dto.DeploymentGroup.Add;
using Microsoft.SelfService.Portal.Core.API.Dto.DeploymentGroup.Edit;
using Microsoft.SelfService.Portal.Core.API.Dto.DeploymentGroup.Get;
using Microsoft.SelfService.Portal.Core.API.Dto.Domain.Add;
using Microsoft.SelfService.Portal.Core.API.Dto.Domain.Edit;
using Microsoft.SelfService.Portal.Core.API.Dto.Domain.Get;
using Microsoft.SelfService.Portal.Core.API.Dto.Environment.Add;
using Microsoft.SelfService.Portal.Core.API.Dto.Environment.Edit;
using Microsoft.SelfService.Portal.Core.API.Dto.Environment.Get;
using Microsoft.SelfService.Portal.Core.API.Dto.Runbook.Add;
using Microsoft.SelfService.Portal.Core.API.Dto.Runbook.Get;
using Microsoft.SelfService.Portal.Core.API.Dto.Service.Get;
using Microsoft.SelfService.Portal.Core.API.Dto.Template.Get;
using Microsoft.SelfService.Portal.Core.API.Dto.VirtualMachine.Get;
using Microsoft.SelfService.Portal.Core.API.Models;

namespace Microsoft.SelfService.Portal.Core.API.Helper
{
    public class MappingProfilesHelper : Profile
    {
        public MappingProfilesHelper()
        {
            // Domain
            CreateMap<DomainModel, GetDomainDto>();
            CreateMap<GetDomainDto, DomainModel>();
            CreateMap<DomainModel, GetDomainDetailsDto>();
            CreateMap<GetDomainDetailsDto, DomainModel>();
            // Its EnvironmentDomains collection is mapped item by item through the
            // EnvironmentDomainsModel to GetDomainEnvironmentDetailsDto map, when the model's
            // member of that name holds such items.
            CreateMap<DomainModel, GetDomainEnvironmentDto>();
            CreateMap<GetDomainEnvironmentDto, DomainModel>();
            CreateMap<DomainModel, GetDomainVirtualMachineDetailsDto>();
            CreateMap<GetDomainVirtualMachineDetailsDto, DomainModel>();
            CreateMap<DomainModel, AddDomainDto>();
            CreateMap<AddDomainDto, DomainModel>();
            CreateMap<DomainModel, EditDomainDto>();
            CreateMap<EditDomainDto, DomainModel>();

            // Environment
            CreateMap<EnvironmentModel, GetEnvironmentDto>();
            CreateMap<GetEnvironmentDto, EnvironmentModel>();
            CreateMap<EnvironmentModel, GetEnvironmentDetailsDto>();
            CreateMap<GetEnvironmentDetailsDto, EnvironmentModel>();
            // GetEnvironmentDomainDetailsDto is also mapped from EnvironmentDomainsModel further
            // down, so which map runs depends on the source type passed to Map.
            CreateMap<EnvironmentModel, GetEnvironmentDomainDetailsDto>();
            CreateMap<GetEnvironmentDomainDetailsDto, EnvironmentModel>();
            // No reverse map is registered, so mapping this DTO back onto EnvironmentModel fails
            // for lack of a map.
            CreateMap<EnvironmentModel, GetEnvironmentDomainDto>();
            CreateMap<EnvironmentModel, AddEnvironmentDto>();
            CreateMap<AddEnvironmentDto, EnvironmentModel>();
            CreateMap<EnvironmentModel, EditEnvironmentDto>();
            CreateMap<EditEnvironmentDto, EnvironmentModel>();

            //EnvironmentDomain
            CreateMap<EnvironmentDomainsModel, GetDomainEnvironmentDetailsDto>();
            CreateMap<GetDomainEnvironmentDetailsDto, EnvironmentDomainsModel>();
            CreateMap<EnvironmentDomainsModel, GetEnvironmentDomainDetailsDto>();
            CreateMap<EnvironmentDomainsModel, AddEnvironmentDomainDto>();
            // The two ids of the link DTO map by name onto the link model.
            CreateMap<AddEnvironmentDomainDto, EnvironmentDomainsModel>();

            // VirtualMachine
            CreateMap<VirtualMachineModel, GetVirtualMachineDto>();
            CreateMap<GetVirtualMachineDto, VirtualMachineModel>();
            // Fills the nested Domain through the DomainModel to GetDomainDto map above.
            CreateMap<VirtualMachineModel, GetVirtualMachineDetailsDto>();
            CreateMap<GetVirtualMachineDetailsDto, VirtualMachineModel>();

            // Runbook
            CreateMap<RunbookModel, GetRunbookDto>();
            CreateMap<GetRunbookDto, RunbookModel>();
            CreateMap<RunbookModel, GetRunbookDetailsDto>();
            CreateMap<GetRunbookDetailsDto, RunbookModel>();
            CreateMap<RunbookModel, AddRunbookDto>();
            CreateMap<AddRunbookDto, RunbookModel>();

            // Deployment
            CreateMap<DeploymentModel, GetDeploymentDto>();
            CreateMap<GetDeploymentDto, DeploymentModel>();
            // The nested VirtualMachine and DeploymentGroup are filled through the detail maps
            // registered for those types.
            CreateMap<DeploymentModel, GetDeploymentDetailsDto>();
            CreateMap<GetDeploymentDetailsDto, DeploymentModel>();
            CreateMap<DeploymentModel, AddDeploymentDto>();
            CreateMap<AddDeploymentDto, DeploymentModel>();
            CreateMap<DeploymentModel, EditDeploymentDto>();
            CreateMap<EditDeploymentDto, DeploymentModel>();

            // DeploymentGroup
            CreateMap<DeploymentGroupModel, GetDeploymentGroupDto>();
            CreateMap<GetDeploymentGroupDto, DeploymentGroupModel>();
            CreateMap<DeploymentGroupModel, GetDeploymentGroupDetailsDto>();
            CreateMap<GetDeploymentGroupDetailsDto, DeploymentGroupModel>();
            CreateMap<DeploymentGroupModel, AddDeploymentGroupDto>();
            CreateMap<AddDeploymentGroupDto, DeploymentGroupModel>();
            // Edit direction only: a DeploymentGroupModel is never mapped into this DTO.
            CreateMap<EditDeploymentGroupDto, DeploymentGroupModel>();

            // Template
            CreateMap<TemplateModel, GetTemplateDto>();
            CreateMap<GetTemplateDto, TemplateModel>();
            CreateMap<TemplateModel, GetTemplateDetailsDto>();
            CreateMap<GetTemplateDetailsDto, TemplateModel>();

            // Service
            CreateMap<ServiceModel, GetServiceDetailsDto>();
            CreateMap<GetServiceDetailsDto, ServiceModel>();
            // One-way: summary service DTOs are produced from ServiceModel but never mapped back.
            CreateMap<ServiceModel, GetServiceDto>();
        }
    }
}
