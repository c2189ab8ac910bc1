using StackExchange.Redis;

namespace CMS.Framework;

/// <summary>
/// Redis 连接创建者
/// </summary>
public interface IRedisConnectionCreator
{
    /// <summary>
    /// 创建连接
    /// </summary>
    /// <returns></returns>
    IConnectionMultiplexer Create();
}
