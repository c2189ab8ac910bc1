// 代替 SecurityLogin 包(注册源中没有):默认时间帮助,简单替身。
namespace SecurityLogin;

/// <summary>
/// 默认时间帮助
/// </summary>
public class DefaultTimeHelper : ITimeHelper
{
    /// <summary>
    /// 默认实例
    /// </summary>
    public static readonly DefaultTimeHelper Default = new DefaultTimeHelper();
}
