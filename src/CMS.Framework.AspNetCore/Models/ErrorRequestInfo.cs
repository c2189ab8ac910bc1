namespace CMS.Framework.AspNetCore.Models;
/// <summary>
/// 发生错误时的请求信息对象
/// </summary>
public class ErrorRequestInfo : RequestInfo
{
    /// <summary>
    /// Http请求返回状态码
    /// </summary>
    public int HttpCode { get; set; }
}
