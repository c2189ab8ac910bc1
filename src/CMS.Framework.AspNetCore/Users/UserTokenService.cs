/*
 * Tracks issued user tokens in Redis, one key per user and token. Every method builds the key the
 * same way and makes one call on the injected database. Checking, extending and deleting therefore
 * all address the key written by SetKeyAsync.
 */
using Ao.Cache;
using SecurityLogin;
using StackExchange.Redis;

namespace CMS.Framework.AspNetCore;

public class UserTokenService
{
    private readonly IDatabase database;

    public UserTokenService(IDatabase database)
    {
        this.database = database;
    }

    private static readonly string Header = "CMS.Core.Services.UserTokenService.UserToken";

    protected string GetKey(string userId, string token)
    {
        // Uses the third dot-separated part of the token, so aaa.bbb.ccc gives ccc; a token with
        // fewer than three parts throws IndexOutOfRangeException.
        var tokenParts = token.Split('.');

        return KeyGenerator.Concat(Header, userId, tokenParts[2]);
    }

    /// <summary>
    /// 异步添加
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="token"></param>
    /// <param name="expireTime"></param>
    /// <returns></returns>
    public Task SetKeyAsync(string userId, string token, TimeSpan? expireTime)
    {
        var finalKey = GetKey(userId, token);

        // The value is the local time in ticks; a null expireTime stores the key without expiry.
        return database.StringSetAsync(finalKey, DateTime.Now.Ticks, expireTime);
    }

    /// <summary>
    /// 异步检查key是否存在
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public Task<bool> KeyExistsAsync(string userId, string token)
    {
        var finalKey = GetKey(userId, token);

        return database.KeyExistsAsync(finalKey);
    }

    /// <summary>
    /// 异步修改过期时间
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="token"></param>
    /// <param name="expireTime"></param>
    /// <returns></returns>
    public Task<bool> KeyExpireAsync(string userId, string token, TimeSpan? expireTime)
    {
        var finalKey = GetKey(userId, token);

        // Returns false when the key does not exist.
        return database.KeyExpireAsync(finalKey, expireTime);
    }

    /// <summary>
    /// 异步删除
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public Task<bool> KeyDeleteAsync(string userId, string token)
    {
        var finalKey = GetKey(userId, token);

        return database.KeyDeleteAsync(finalKey);
    }
}
