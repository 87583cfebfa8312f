using DorreNix.Projects;

namespace Modules.Communal.Render.Model
{
    /// <summary>
    /// Members receive the project as a parameter, so one handler can serve several projects;
    /// nothing here fixes the order these callbacks fire in.
    /// </summary>
    public interface IProjectEventHandler
    {
        /// <summary>
        /// 工程被修改的时候产生
        /// </summary>
        void OnProjectChanged(Project project);

        /// <summary>
        /// 工程已经保存后产生
        /// </summary>
        void OnProjectSaved(Project project);

        /// <summary>
        /// 工程将要保存的时候产生
        /// </summary>
        void OnProjectBeforeSave(Project project);

        /// <summary>
        /// 工程关闭的时候产生
        /// </summary>
        void OnProjectClosed(Project project);
    }
}
