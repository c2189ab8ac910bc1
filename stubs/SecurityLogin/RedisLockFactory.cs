// 代替 SecurityLogin 包(注册源中没有):基于 RedLock 分布式锁工厂的锁工厂,简单替身。
using RedLockNet;

namespace SecurityLogin;

/// <summary>
/// Redis 锁工厂
/// </summary>
public class RedisLockFactory : ILockerFactory
{
    public RedisLockFactory(IDistributedLockFactory lockFactory)
    {
        LockFactory = lockFactory;
    }

    /// <summary>
    /// 分布式锁工厂
    /// </summary>
    public IDistributedLockFactory LockFactory { get; }
}
