/*
 * Registers diagnostic providers into a DiagnosticProviderManager kept in the registration
 * context's features. The two convenience overloads build a DiagnosticProvider and end in the
 * overload that looks up the manager.
 */
using CMS.Framework.Diagnostics;

namespace Structing.Core;

public static class RegisteContextTraceExtensions
{
    /// <summary>
    /// 以相同名称添加事件源、活动源与计量
    /// </summary>
    /// <param name="context"></param>
    /// <param name="eventName"></param>
    public static void AddTraceAllSameName(this IRegisteContext context, string eventName)
    {
        // The same one-element array is passed for the event source, activity source and meter
        // lists.
        string[] names = new[] { eventName };

        context.AddTrace(eventName, names, names, names);
    }

    /// <summary>
    /// 添加诊断追踪
    /// </summary>
    /// <param name="context"></param>
    /// <param name="eventName"></param>
    /// <param name="eventSource"></param>
    /// <param name="activitySource"></param>
    /// <param name="meter"></param>
    public static void AddTrace(this IRegisteContext context, string eventName, IList<string> eventSource = null, IList<string> activitySource = null, IList<string> meter = null)
    {
        // Null lists become empty arrays, so the provider never receives null.
        context.AddTrace(new DiagnosticProvider(eventName,
            eventSource ?? Array.Empty<string>(),
            activitySource ?? Array.Empty<string>(),
            meter ?? Array.Empty<string>()));
    }

    /// <summary>
    /// 添加诊断追踪
    /// </summary>
    /// <param name="context"></param>
    /// <param name="provider"></param>
    /// <exception cref="InvalidOperationException"></exception>
    public static void AddTrace(this IRegisteContext context, DiagnosticProvider provider)
    {
        // A null entry fails with InvalidOperationException below; an entry of another type fails
        // this cast with InvalidCastException.
        DiagnosticProviderManager manager = (DiagnosticProviderManager)context.Features["CMS.Diagnsotic.Manager"];

        if (manager == null)
            throw new InvalidOperationException("The key CMS.Diagnsotic.Manager is not exist");

        manager.Add(provider);
    }
}
