// 代替 SYC.Tool.Redis 包(注册源中没有):Redis 客户端接口,本仓库只注册它。
namespace SYC.Tool.Redis.Abstractions;

/// <summary>
/// Redis 客户端
/// </summary>
public interface IRedisClient
{
}
