/*
 * Provides create, read, update and delete endpoints for deployment groups under
 * api/DeploymentGroup, backed by IDeploymentGroupInterface and AutoMapper. Reads map stored
 * DeploymentGroupModel values to list or detail DTOs, and writes map incoming DTOs to
 * DeploymentGroupModel before handing them to the store. Every store call that returns false is
 * turned into a 500 with a model-state error. No event is raised after an edit.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.SelfService.Portal.Core.API.Dto.DeploymentGroup.Add;
using Microsoft.SelfService.Portal.Core.API.Dto.DeploymentGroup.Edit;
using Microsoft.SelfService.Portal.Core.API.Dto.DeploymentGroup.Get;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Models;
using System;
using System.Collections.Generic;

namespace Microsoft.SelfService.Portal.Core.API.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class DeploymentGroupController : Controller
    {
        private readonly IDeploymentGroupInterface _deploymentgroupInterface;

        private readonly IMapper _mapper;

        /// <summary>
        /// The store interface and mapper are supplied through the constructor; no other state is
        /// kept.
        /// </summary>
        public DeploymentGroupController(IDeploymentGroupInterface deploymentGroupInterface, IMapper mapper)
        {
            _deploymentgroupInterface = deploymentGroupInterface;

            _mapper = mapper;
        }

        [HttpGet]
        [ProducesResponseType(200, Type = typeof(IEnumerable<DomainModel>))]
        public IActionResult GetDeploymentGroups()
        {
            // The store's groups are mapped to GetDeploymentGroupDto items and returned with 200.
            var VM = _mapper.Map<List<GetDeploymentGroupDto>>(_deploymentgroupInterface.GetDeploymentGroups());
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            return Ok(VM);

        }

        [HttpGet("{Id}")]
        [ProducesResponseType(200, Type = typeof(DeploymentGroupModel))]
        [ProducesResponseType(400)]
        public IActionResult GetDeploymentGroupById(Guid Id)
        {
            // A 404 is returned before the group is loaded, so GetDeploymentGroupById is only
            // called for an id the store reports as present.
            if (!_deploymentgroupInterface.CheckDeploymentGroupById(Id))
            {
                return NotFound();
            }

            // Single reads use the details DTO, which is a separate mapping from the list DTO.
            var VM = _mapper.Map<GetDeploymentGroupDetailsDto>(_deploymentgroupInterface.GetDeploymentGroupById(Id));
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            return Ok(VM);
        }

        [HttpPost]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        public IActionResult AddDeploymentGroupById([FromBody] AddDeploymentGroupDto deploymentgroup)
        {
            // A null body gives 400 before mapping, so the mapper never receives null.
            if (deploymentgroup == null)
            {
                return BadRequest(ModelState);
            }

            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            DeploymentGroupModel DB = _mapper.Map<DeploymentGroupModel>(deploymentgroup);

            // A false result from the add becomes a 500 with a model error not tied to any
            // property.
            if (!_deploymentgroupInterface.AddDeploymentGroupById(DB))
            {
                ModelState.AddModelError("", "Something went wrong while saving");
                return StatusCode(500, ModelState);
            }
            // The returned Id comes from the mapped model after the add call, so a value set on it
            // by the store during saving is what the caller sees.
            return Ok(DB.Id);
        }

        [HttpDelete("{Id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(404)]
        public IActionResult DeleteDeploymentGroupById(Guid Id)
        {
            if (!_deploymentgroupInterface.CheckDeploymentGroupById(Id))
            {
                return NotFound();
            }

            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            // DeleteDeploymentGroupById takes the loaded model, so the group is fetched after the
            // existence check.
            var deploymentgroupToDelete = _deploymentgroupInterface.GetDeploymentGroupById(Id);

            if (!_deploymentgroupInterface.DeleteDeploymentGroupById(deploymentgroupToDelete))
            {
                ModelState.AddModelError("", "Something went wrong while deleting");
                return StatusCode(500, ModelState);
            }
            return NoContent();
        }

        [HttpPut("{Id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(404)]
        public IActionResult EditDeploymentGroupById(Guid Id, [FromBody] EditDeploymentGroupDto deploymentgroup)
        {
            if (deploymentgroup == null)
            {
                return BadRequest(ModelState);
            }

            // Null body is tested before existence, so an empty request on an unknown id yields
            // 400, not 404.
            if (!_deploymentgroupInterface.CheckDeploymentGroupById(Id))
            {
                return NotFound();
            }
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            DeploymentGroupModel deploymentgroupModel = _mapper.Map<DeploymentGroupModel>(deploymentgroup);

            // The route Id replaces any Id the mapper produced, so the body cannot redirect the
            // update to another group.
            deploymentgroupModel.Id = Id;

            // A false result becomes a 500; success returns 204 with no body.
            if (!_deploymentgroupInterface.EditDeploymentGroupById(deploymentgroupModel))
            {
                ModelState.AddModelError("", "Something went wrong");
                return StatusCode(500, ModelState);
            }

            return NoContent();
        }

    }
}
