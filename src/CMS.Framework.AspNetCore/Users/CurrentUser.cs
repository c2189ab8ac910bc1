/*
 * Captures the signed-in user's account name and NameIdentifier claim when the instance is
 * created, so the values are a snapshot for the scope.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Http;

namespace CMS.Framework.AspNetCore.Users;

public class CurrentUser : ICurrentUser
{
    /// <summary>
    /// 获取当前用户Id
    /// </summary>
    public string UserId { get; set; }

    /// <summary>
    /// 获取当前用户帐号
    /// </summary>
    public string UserAccount { get; set; }

    public CurrentUser(IHttpContextAccessor httpContextAccessor)
    {
        try
        {
            // Without an HttpContext both properties stay null; an exception while reading sets
            // both to empty strings.
            UserAccount = httpContextAccessor.HttpContext?.User.Identity?.Name;

            var userIdClaim = httpContextAccessor.HttpContext?.User.Claims.FirstOrDefault(claim => claim.Type == ClaimTypes.NameIdentifier);
            if (userIdClaim != null)
                UserId = userIdClaim.Value;
        }
        catch (Exception)
        {
            UserId = string.Empty;
            UserAccount = string.Empty;
        }
    }
}
