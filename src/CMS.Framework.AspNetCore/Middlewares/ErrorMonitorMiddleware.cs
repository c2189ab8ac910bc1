/*
 * Runs the rest of the pipeline first, then, when the final status is 400 or higher, builds an
 * ErrorRequestInfo through ExceptionMonitorMiddleware.CreateInfo, sets its HttpCode and logs it as
 * JSON at warning level.
 */
using System.Text.Json;
using CMS.Framework.AspNetCore.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace CMS.Framework.AspNetCore.Middlewares;

/// <summary>
/// 错误监控中间件,记录状态码为 400 及以上的响应
/// </summary>
public class ErrorMonitorMiddleware
{
    private readonly RequestDelegate next;
    private readonly ILogger<ErrorMonitorMiddleware> logger;

    public ErrorMonitorMiddleware(RequestDelegate next, ILogger<ErrorMonitorMiddleware> logger)
    {
        this.next = next;
        this.logger = logger;
    }

    public async Task InvokeAsync(HttpContext context)
    {
        // The status is read only after next returns, so it reflects what later middleware set; an
        // exception from next skips this logging.
        await next(context);

        // Example: a 404 from an unmatched path is logged (404 ≥ 400), while a 302 redirect is
        // not.
        if (context.Response.StatusCode >= StatusCodes.Status400BadRequest)
        {
            ErrorRequestInfo info = ExceptionMonitorMiddleware.CreateInfo<ErrorRequestInfo>(context);
            info.HttpCode = context.Response.StatusCode;
            logger.LogWarning("Request error: {ErrorRequestInfo}", JsonSerializer.Serialize(info));
        }
    }
}
