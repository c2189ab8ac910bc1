/*
 * Exposes example endpoints that look up a language string by key and, for authenticated callers,
 * return the current user and store, check or delete the caller's bearer token in the token
 * service, keyed by user id.
 */
using Ao.Lang;
using CMS.Framework.AspNetCore;
using CMS.Framework.AspNetCore.Users;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace CMS.Framework.AspNetCore.Example.Controllers;

/// <summary>
/// 示例接口:语言字符串、当前用户与用户令牌
/// </summary>
[ApiController]
[ApiVersion("1.0")]
[Route("api/v{version:apiVersion}/[controller]")]
public class ExampleController(ILanguageRoot languageRoot, ICurrentUser currentUser, UserTokenService tokenService) : ControllerBase
{
    /// <summary>
    /// Drops the first seven characters of the Authorization header, so "Bearer abc" yields "abc".
    /// </summary>
    private string Token => Request.Headers.Authorization.ToString()["Bearer ".Length..];

    [HttpGet("lang/{key}")]
    public string Lang(string key) => languageRoot[key];

    [Authorize]
    [HttpGet("me")]
    public ICurrentUser Me() => currentUser;

    [Authorize]
    [HttpPost("token")]
    public Task SetToken() => tokenService.SetKeyAsync(currentUser.UserId, Token, TimeSpan.FromMinutes(30));

    [Authorize]
    [HttpGet("token")]
    public Task<bool> TokenExists() => tokenService.KeyExistsAsync(currentUser.UserId, Token);

    [Authorize]
    [HttpDelete("token")]
    public Task<bool> DeleteToken() => tokenService.KeyDeleteAsync(currentUser.UserId, Token);
}
