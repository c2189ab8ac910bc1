// 代替 SYC.Tool.Redis 包(注册源中没有):RedisClientBuilder 构建的客户端,简单替身。
namespace SYC.Tool.Redis.Abstractions;

/// <summary>
/// Redis 客户端
/// </summary>
public class RedisClient : IRedisClient
{
}
