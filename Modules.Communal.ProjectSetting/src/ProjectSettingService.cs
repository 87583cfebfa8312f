/*
 * Keeps one lazily built settings object per selected solution, holding package parameters read
 * from the start-recover user data and filled with defaults where blank. Init must run first: it
 * hooks solution changes so the cached instance is dropped, and wires the project setting command
 * to open the settings dialog. The next read of Instance after a change rebuilds the object from
 * the new solution's user data.
 */
using DorreNix.Core;
using Modules.Communal.StartAutoRecover;

using DorreNix.Core.Events;
using static DorreNix.Core.Services;

using Modules.Communal.SolnoriaAdapter;

using Modules.Communal.ProjectSetting;

namespace Modules.Communal.ProjectSetting
{
    /// <summary>
    /// Project setting service.
    /// </summary>
    public class ProjectSettingService
    {
        /// <summary>
        /// Key under which the package parameters are kept in the user data property map.
        /// </summary>
        const string PackageParamsKey = "PackageParamsKey";

        /// <summary>
        /// Only reachable through Instance, so parameters are loaded once per cached instance.
        /// </summary>
        private ProjectSettingService()
        {
            this.InitPackageParams();
        }

        /// <summary>
        /// 自身の初期化。
        /// Init the service.
        /// </summary>
        public static void Init()
        {
            // Without this subscription, Instance would keep serving the previous solution's
            // parameters.
            ProjectOperations.CurrentSelectedSolutionChanged += ProjectOperations_CurrentSelectedSolutionChanged;
            DorreNix.Core.Commands.GlobalCommand.ProjectSettingCmd.Executed += ProjectSettingDialog.Open;
        }

        /// <summary>
        /// Project setting service.
        /// </summary>
        public static ProjectSettingService Instance
        {
            get 
            {
                // Built on first access, and again after each solution change.
                if (instance == null)
                {
                    instance = new ProjectSettingService();
                }
                return instance; 
            }
        }

        static void ProjectOperations_CurrentSelectedSolutionChanged(object sender, SolutionEventArgs e)
        {                
            // Clearing the cache forces a reload on the next Instance read.
            instance = null;
        }

        /// <summary>
        /// パッケージパラメータを初期化する。
        /// </summary>
        void InitPackageParams()
        {
            var userData = StartRecoverService.Instance.UserData;
            
            SolnoriaAdapter.PackageParams para = null;
            
            if (userData.Properties != null)
            {                
                DorreNix.Projects.IUserData stored = null;

                // A stored value of another type yields null through the cast and is treated as
                // missing.
                if (userData.Properties.TryGetValue(PackageParamsKey, out stored))
                {
                    para = stored as SolnoriaAdapter.PackageParams;
                }
            }
            
            if (para == null)
            {
                para = new PackageParams();
                // Storing the new object in the user data means later edits through PackageParams
                // land in the saved properties. Without a property map it is kept here only.
                userData.Properties?.Add(PackageParamsKey, para);
            }
            
            this.PackageParams = para;            

            // Only blank or whitespace-only values get defaults, and saved values are kept.
            // Because the defaults are written onto the same object held in the user data, they
            // land there too.
            if (string.IsNullOrWhiteSpace(this.PackageParams.Android_PackageName))
            {
                this.PackageParams.Android_PackageName = ProjectSettingHelper.GetDefaultPackageName();
            }

            if (string.IsNullOrWhiteSpace(this.PackageParams.AndroidVersion))
            {
                this.PackageParams.AndroidVersion = ProjectSettingHelper.GetDefaultAndroidVersion();
            }
            
            if (string.IsNullOrWhiteSpace(this.PackageParams.FrameworkVersion))
            {
				this.PackageParams.FrameworkVersion = ProjectSettingHelper.GetDefaultFrameworkVersion();
            }
			if (string.IsNullOrWhiteSpace(this.PackageParams.iOS_Target))
			{
				this.PackageParams.iOS_Target = ProjectSettingHelper.GetDefaultiOSTarget();
			}
			if (string.IsNullOrWhiteSpace(this.PackageParams.iOS_BundleID))
			{
				this.PackageParams.iOS_BundleID = ProjectSettingHelper.GetDefaultiOSBundleID();
			}
        }
        
        public SolnoriaAdapter.PackageParams PackageParams { get; private set; }

        /// <summary>
        /// Null until first access and after each solution change.
        /// </summary>
        static ProjectSettingService instance = null;
    }
}
