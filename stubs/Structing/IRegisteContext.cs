// 代替 Structing 包(注册源中没有):注册上下文接口。
using System.Collections;

namespace Structing.Core;

/// <summary>
/// 注册上下文
/// </summary>
public interface IRegisteContext
{
    /// <summary>
    /// 功能集合,不存在的键读出 null
    /// </summary>
    IDictionary Features { get; }
}
