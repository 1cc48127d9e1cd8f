/*
 * Contract for a named process step linking a page, its owning process and its transitions.
 */
using System;
using PortalBuilder.Base;

namespace PortalBuilder.Model
{
    /// <summary>
    /// interface define the process node model
    /// </summary>
    public interface IProcessNode : IBaseModel, ICloneable
    {
        string Name { get; set; }

        IPortalPage Page { get; set; }

        /// <summary>
        /// Returns a single transition, separate from the full TransitionCollection property.
        /// </summary>
        INodeTransition Transition();

        INodeTransitionCollection TransitionCollection { get; set; }

        IPortalProcess Process { get; set; }
    }
}
