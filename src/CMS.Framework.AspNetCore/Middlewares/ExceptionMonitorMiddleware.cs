/*
 * Wraps the rest of the pipeline. When a later component throws, it logs the exception with a JSON
 * snapshot of the request, then rethrows it. CreateInfo fills any RequestInfo subtype that has a
 * parameterless constructor with the same request fields.
 */
using System.Text.Json;
using CMS.Framework.AspNetCore.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace CMS.Framework.AspNetCore.Middlewares;

/// <summary>
/// 异常监控中间件,记录异常及其请求信息后继续抛出
/// </summary>
public class ExceptionMonitorMiddleware
{
    private readonly RequestDelegate next;
    private readonly ILogger<ExceptionMonitorMiddleware> logger;

    public ExceptionMonitorMiddleware(RequestDelegate next, ILogger<ExceptionMonitorMiddleware> logger)
    {
        this.next = next;
        this.logger = logger;
    }

    public async Task InvokeAsync(HttpContext context)
    {
        try
        {
            await next(context);
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Request exception: {RequestInfo}", JsonSerializer.Serialize(CreateInfo<RequestInfo>(context)));
            // A bare throw keeps the original stack trace, so outer middleware still receives and
            // handles the exception.
            throw;
        }
    }

    /// <summary>
    /// 由请求填充请求信息
    /// </summary>
    internal static TInfo CreateInfo<TInfo>(HttpContext context) where TInfo : RequestInfo, new()
    {
        // RemoteAddress stays null when the connection has no remote IP.
        return new TInfo
        {
            RequestPath = context.Request.Path,
            Method = context.Request.Method,
            RemoteAddress = context.Connection.RemoteIpAddress?.ToString(),
            TraceIdentifier = context.TraceIdentifier,
            ContentType = context.Request.ContentType,
            Host = context.Request.Host.ToString()
        };
    }
}
