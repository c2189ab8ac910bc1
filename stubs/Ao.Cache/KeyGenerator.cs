// 代替 Ao.Cache 包(注册源中没有):缓存键生成。
namespace Ao.Cache;

/// <summary>
/// 缓存键生成器
/// </summary>
public static class KeyGenerator
{
    /// <summary>
    /// 以 "." 连接各部分为一个键
    /// </summary>
    /// <param name="parts"></param>
    /// <returns></returns>
    public static string Concat(params object[] parts)
    {
        return string.Join(".", parts);
    }
}
