/*
 * Serves as both logger provider and logger, returning itself for every category and queuing each
 * entry for tests to search.
 */
using System.Collections.Concurrent;
using Microsoft.Extensions.Logging;

namespace CMS.Framework.AspNetCore.Tests;

/// <summary>
/// 收集日志,供测试检查
/// </summary>
public class LogCollector : ILoggerProvider, ILogger
{
    public ConcurrentQueue<string> Entries { get; } = new();

    public ILogger CreateLogger(string categoryName) => this;

    public IDisposable BeginScope<TState>(TState state) => null;

    public bool IsEnabled(LogLevel logLevel) => true;

    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
    {
        // Example: a warning with no exception becomes "Warning message " with a trailing space,
        // so tests match with StartsWith or Contains.
        Entries.Enqueue($"{logLevel} {formatter(state, exception)} {exception?.Message}");
    }

    public void Dispose()
    {
    }
}
