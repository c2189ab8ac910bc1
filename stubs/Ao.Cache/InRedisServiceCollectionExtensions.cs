// 代替 Ao.Cache.InRedis.Microsoft.DependencyInjection 包(注册源中没有)。
using Ao.Cache;
using Ao.Cache.InRedis;
using Microsoft.Extensions.DependencyInjection;
using RedLockNet;
using RedLockNet.SERedis;
using RedLockNet.SERedis.Configuration;
using StackExchange.Redis;

namespace Ao.Cache.InRedis.Microsoft.DependencyInjection;

public static class InRedisServiceCollectionExtensions
{
    /// <summary>
    /// 注册 Redis 数据查找器工厂
    /// </summary>
    /// <param name="services"></param>
    /// <returns></returns>
    public static IServiceCollection AddInRedisFinder(this IServiceCollection services)
    {
        return services.AddSingleton<IDataFinderFactory, RedisDataFinderFactory>();
    }

    /// <summary>
    /// 以已注册的 Redis 连接注册 RedLock 分布式锁工厂
    /// </summary>
    /// <param name="services"></param>
    /// <returns></returns>
    public static IServiceCollection AddDistributedLockFactory(this IServiceCollection services)
    {
        return services.AddSingleton<IDistributedLockFactory>(x => RedLockFactory.Create(new List<RedLockMultiplexer>
        {
            new RedLockMultiplexer(x.GetRequiredService<IConnectionMultiplexer>())
        }));
    }
}
