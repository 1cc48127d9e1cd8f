/*
 * A minimal action with a one-field config, used by the persistence tests to check that actions
 * and their config survive a save and a load.
 */
using System;
using PortalBuilder.Actions;
using PortalBuilder.Model;

namespace PortalBuilder.Tests.Model
{
    public class SampleActionConfig : IActionConfig
    {
        public string Message = string.Empty;
    }

    /// <summary>
    /// An action of the tests' own, registered with the action manager as add-ins register theirs.
    /// </summary>
    [Action(ActionName = "SampleAction", ActionType = "PortalBuilder.Tests.Model.SampleAction, PortalBuilder.Tests",
        ActionConfigType = "PortalBuilder.Tests.Model.SampleActionConfig, PortalBuilder.Tests")]
    public class SampleAction : CAction
    {
        private SampleActionConfig m_Config = new SampleActionConfig();

        public SampleAction()
        {
            m_ActionName = "SampleAction";
            m_bHasConfig = true;
        }

        public override IActionConfig Config
        {
            get { return m_Config; }
            // Because of the cast, only a SampleActionConfig can be assigned; any other config
            // type throws InvalidCastException.
            set { m_Config = (SampleActionConfig)value; }
        }
    }
}
