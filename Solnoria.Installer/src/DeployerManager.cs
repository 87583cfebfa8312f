using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Addins;

namespace Solnoria.Installer
{
    /// <summary>
    /// Finds the deployer for a tool among the BaseDeployer extensions.
    /// </summary>
    public class DeployerManager
    {
        public static readonly DeployerManager Instance = new DeployerManager();

        List<BaseDeployer> deployers = new List<BaseDeployer>();

        public void Initialize()
        {
            deployers = AddinManager.GetExtensionObjects<BaseDeployer>().ToList();
        }

        /// <summary>
        /// A new deployer of the first kind that can handle the tool, or null when none can.
        /// </summary>
        public BaseDeployer GetDeployer(PostSoftwareData postData)
        {
            BaseDeployer deployer = deployers.FirstOrDefault(d => d.CanHandle(postData));
            return deployer == null ? null : (BaseDeployer)Activator.CreateInstance(deployer.GetType(), true);
        }
    }
}
