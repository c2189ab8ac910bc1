// 代替 Structing 包(注册源中没有):宿主一方的简单注册上下文。
using System.Collections;

namespace Structing.Core;

/// <summary>
/// 注册上下文
/// </summary>
public class RegisteContext : IRegisteContext
{
    /// <inheritdoc />
    public IDictionary Features { get; } = new Hashtable();
}
