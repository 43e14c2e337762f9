/*
 * Exposes create, read, update and delete endpoints for deployments under api/Deployment. Each
 * action asks IDeploymentInterface whether the record exists and uses AutoMapper to move between
 * the request or response DTOs and DeploymentModel. A false result from any store call becomes a
 * 500 response carrying a model-state error. Only a successful edit is reported to the event
 * handler, keyed by controller name, method name and the deployment id.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.SelfService.Portal.Core.API.Dto.Deployment.Add;
using Microsoft.SelfService.Portal.Core.API.Dto.Deployment.Edit;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using System;
using System.Reflection;
using System.Collections.Generic;
using Microsoft.SelfService.Portal.Core.API.Models;
using Microsoft.SelfService.Portal.Core.API.Events.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Dto.Deployment.Get;

namespace Microsoft.SelfService.Portal.Core.API.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class DeploymentController : Controller
    {
        private readonly IDeploymentInterface _deploymentInterface;

        private readonly IMapper _mapper;

        private readonly IEventHandlerInterface _eventHandlerInterface;

        /// <summary>
        /// All three collaborators are supplied through the constructor and are the only fields
        /// this controller keeps.
        /// </summary>
        public DeploymentController(IDeploymentInterface deploymentInterface, IMapper mapper, IEventHandlerInterface eventHandlerInterface)
        {
            _deploymentInterface = deploymentInterface;

            _mapper = mapper;

            _eventHandlerInterface = eventHandlerInterface;
        }

        [HttpGet]
        [ProducesResponseType(200, Type = typeof(IEnumerable<DeploymentModel>))]
        public IActionResult GetDeployments()
        {
            // The list returned by the store is mapped to GetDeploymentDto items, and that mapped
            // list is the 200 body.
            var VM = _mapper.Map<List<GetDeploymentDto>>(_deploymentInterface.GetDeployments());
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            return Ok(VM);

        }

        [HttpGet("{Id}")]
        [ProducesResponseType(200, Type = typeof(DeploymentModel))]
        [ProducesResponseType(400)]
        public IActionResult GetDeploymentById(Guid Id)
        {
            // Checking existence first means a missing id returns 404 without GetDeploymentById
            // being called.
            if (!_deploymentInterface.CheckDeploymentById(Id))
            {
                return NotFound();
            }

            var VM = _mapper.Map<GetDeploymentDetailsDto>(_deploymentInterface.GetDeploymentById(Id));
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            return Ok(VM);
        }

        [HttpPost]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        public IActionResult AddDeploymentById([FromBody] AddDeploymentDto deployment)
        {
            // A null body is rejected with 400 before any mapping or store call.
            if (deployment == null)
            {
                return BadRequest(ModelState);
            }

            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            DeploymentModel DB = _mapper.Map<DeploymentModel>(deployment);

            // A false result from the store becomes a 500 with an error that is not tied to any
            // property.
            if (!_deploymentInterface.AddDeploymentById(DB))
            {
                ModelState.AddModelError("", "Something went wrong while saving");
                return StatusCode(500, ModelState);
            }
            // The Id is read from the mapped model after the add call, so any value the store sets
            // on it while saving is what the client receives.
            return Ok(DB.Id);
        }

        [HttpDelete("{Id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(404)]
        public IActionResult DeleteDeploymentById(Guid Id)
        {
            if (!_deploymentInterface.CheckDeploymentById(Id))
            {
                return NotFound();
            }

            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            // The delete call takes the loaded model rather than the id, so the record is fetched
            // only after the existence check passes.
            var deploymentToDelete = _deploymentInterface.GetDeploymentById(Id);

            if (!_deploymentInterface.DeleteDeploymentById(deploymentToDelete))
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
        public IActionResult EditDeploymentById(Guid Id, [FromBody] EditDeploymentDto deployment)
        {
            if (deployment == null)
            {
                return BadRequest(ModelState);
            }

            // Null body is checked before existence, so a missing body on an unknown id gives 400
            // rather than 404.
            if (!_deploymentInterface.CheckDeploymentById(Id))
            {
                return NotFound();
            }
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            DeploymentModel deploymentModel = _mapper.Map<DeploymentModel>(deployment);

            // The route Id overrides whatever the mapper put on the model, so the URL alone
            // decides which deployment is updated.
            deploymentModel.Id = Id;

            if (!_deploymentInterface.EditDeploymentById(deploymentModel))
            {
                ModelState.AddModelError("", "Something went wrong");
                return StatusCode(500, ModelState);
            }

            // Reached only after a successful edit; here the names passed are DeploymentController
            // and EditDeploymentById, the same class and method pair that GetEvents in
            // AbstractController queries by.
            _eventHandlerInterface.FireEvent(GetType().Name, MethodBase.GetCurrentMethod().Name, Id);

            return NoContent();
        }

    }
}
