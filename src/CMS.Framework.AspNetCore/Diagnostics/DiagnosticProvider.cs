namespace CMS.Framework.Diagnostics;

/// <summary>
/// 诊断提供者
/// </summary>
public class DiagnosticProvider
{
    public DiagnosticProvider(string name, IList<string> eventSources, IList<string> activitySources, IList<string> meters)
    {
        Name = name;
        EventSources = eventSources;
        ActivitySources = activitySources;
        Meters = meters;
    }

    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; }

    /// <summary>
    /// 事件源
    /// </summary>
    public IList<string> EventSources { get; }

    /// <summary>
    /// 活动源
    /// </summary>
    public IList<string> ActivitySources { get; }

    /// <summary>
    /// 计量
    /// </summary>
    public IList<string> Meters { get; }
}
