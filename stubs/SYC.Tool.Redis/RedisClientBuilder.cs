// 代替 SYC.Tool.Redis 包(注册源中没有):Redis 客户端构建器,简单替身。
using SYC.Tool.Redis.Abstractions;

namespace SYC.Tool.Redis.Extendions.Builders;

/// <summary>
/// Redis 客户端构建器
/// </summary>
public class RedisClientBuilder
{
    /// <summary>
    /// 构建客户端
    /// </summary>
    /// <returns></returns>
    public IRedisClient Build()
    {
        return new RedisClient();
    }
}
