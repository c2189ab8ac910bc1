/*
 * Creates Redis connections from a connection string checked at construction, so a null or empty
 * string fails early with ArgumentException.
 */
using StackExchange.Redis;

namespace CMS.Framework;

public class ConnectStringRedisConnectionCreator : IRedisConnectionCreator
{
    public ConnectStringRedisConnectionCreator(string connectString)
    {
        if (string.IsNullOrEmpty(connectString))
        {
            throw new ArgumentException($"“{nameof(connectString)}”不能为 null 或空。", nameof(connectString));
        }

        ConnectString = connectString;
    }

    /// <summary>
    /// 连接字符串
    /// </summary>
    public string ConnectString { get; }

    /// <summary>
    /// 创建连接
    /// </summary>
    /// <returns></returns>
    public IConnectionMultiplexer Create()
    {
        // Connects synchronously and returns a new multiplexer on every call.
        return ConnectionMultiplexer.Connect(ConnectString);
    }
}
