namespace Modules.Animation
{
    /// <summary>
    /// Action列表点的类型
    /// Each member names one column kind of the action list: the action's name, its start frame
    /// and its end frame.
    /// </summary>
    public enum ActionColumnType
    {
        ActionName,
        StartFrame,
        EndFrame
    }
}
