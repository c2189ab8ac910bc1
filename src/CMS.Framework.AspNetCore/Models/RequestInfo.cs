namespace CMS.Framework.AspNetCore.Models;

/// <summary>
/// 请求信息
/// </summary>
public class RequestInfo
{
    /// <summary>
    /// 请求路径
    /// </summary>
    public string RequestPath { get; set; }

    /// <summary>
    /// 请求方式
    /// </summary>
    public string Method { get; set; }

    /// <summary>
    /// 连接地址
    /// </summary>
    public string RemoteAddress { get; set; }

    /// <summary>
    /// 本次请求标识
    /// </summary>
    public string TraceIdentifier { get; set; }

    /// <summary>
    /// 请求类型
    /// </summary>
    public string ContentType { get; set; }

    /// <summary>
    /// 请求发起地址
    /// </summary>
    public string Host { get; set; }
}
