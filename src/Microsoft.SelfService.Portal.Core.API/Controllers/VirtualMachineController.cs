/*
 * Exposes virtual machines read-only under api/VirtualMachine, listing all of them as
 * GetVirtualMachineDto and returning one by Guid as GetVirtualMachineDetailsDto.
 * IVirtualMachineInterface supplies both the models and the existence check, and AutoMapper
 * converts the models to the response DTOs. No action in this controller writes data.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.SelfService.Portal.Core.API.Dto.VirtualMachine.Get;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Models;
using System;
using System.Collections.Generic;

namespace Microsoft.SelfService.Portal.Core.API.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class VirtualMachineController : Controller
    {
        private readonly IVirtualMachineInterface _virtualmachineInterface;
        private readonly IMapper _mapper;
        public VirtualMachineController(IVirtualMachineInterface virtualmachineInterface, IMapper mapper)
        {
            _virtualmachineInterface = virtualmachineInterface;
            _mapper = mapper;
        }
        /// <summary>
        /// Gets all VirtualMachine
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(IEnumerable<VirtualMachineModel>))]
        public IActionResult GetVirtualMachines()
        {
            // The whole collection from GetVirtualMachines is mapped in one call and returned with
            // 200; no paging or filtering happens here.
            var virtualmachines = _mapper.Map<List<GetVirtualMachineDto>>(_virtualmachineInterface.GetVirtualMachines());
            if (!ModelState.IsValid)
                return BadRequest(ModelState);
            return Ok(virtualmachines);
        }

        /// <summary>
        /// Gets a specific virtualmachine by ID
        /// </summary>
        /// <returns></returns>
        [HttpGet("{Id}")]
        [ProducesResponseType(200, Type = typeof(VirtualMachineModel))]
        [ProducesResponseType(400)]
        public IActionResult GetVirtualMachineById(Guid Id)
        {
            // The existence check runs before the fetch, so an unknown id gives 404 instead of
            // reaching GetVirtualMachineById and the mapping step.
            if (!_virtualmachineInterface.CheckVirtualMachineById(Id))
                return NotFound();
            var virtualmachines = _mapper.Map<GetVirtualMachineDetailsDto> (_virtualmachineInterface.GetVirtualMachineById(Id));

            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            return Ok(virtualmachines);

        }
    }
}
