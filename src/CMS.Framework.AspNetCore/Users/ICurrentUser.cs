namespace CMS.Framework.AspNetCore.Users;

/// <summary>
/// 当前用户
/// </summary>
public interface ICurrentUser
{
    /// <summary>
    /// 获取当前用户Id
    /// </summary>
    string UserId { get; }

    /// <summary>
    /// 获取当前用户帐号
    /// </summary>
    string UserAccount { get; }
}
