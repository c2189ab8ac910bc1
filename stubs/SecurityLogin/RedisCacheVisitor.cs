// 代替 SecurityLogin 包(注册源中没有):基于 Redis 数据库的缓存访问者,简单替身。
using Ao.Cache;
using StackExchange.Redis;

namespace SecurityLogin;

/// <summary>
/// Redis 缓存访问者
/// </summary>
public class RedisCacheVisitor : ICacheVisitor
{
    public RedisCacheVisitor(IDatabase database, IEntityConvertor entityConvertor)
    {
        Database = database;
        EntityConvertor = entityConvertor;
    }

    /// <summary>
    /// Redis 数据库
    /// </summary>
    public IDatabase Database { get; }

    /// <summary>
    /// 实体转换器
    /// </summary>
    public IEntityConvertor EntityConvertor { get; }
}
