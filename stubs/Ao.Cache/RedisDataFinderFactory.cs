// 代替 Ao.Cache.InRedis 包(注册源中没有):Redis 数据查找器工厂。
namespace Ao.Cache.InRedis;

/// <summary>
/// Redis 数据查找器工厂
/// </summary>
public class RedisDataFinderFactory : IDataFinderFactory
{
}
