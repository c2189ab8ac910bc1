// 代替 Ao.Lang 包(注册源中没有):按文件名或文件夹名加载语言 JSON 文件。
// 类名不用 LanguageServiceExtensions,以免与本库同名的分部类互相遮蔽。
using Microsoft.Extensions.Configuration;

namespace Ao.Lang;

public static class LanguageServiceJsonExtensions
{
    /// <summary>
    /// 加载 path 下的 *.json,文件名即语言(zh-CN.json → zh-CN)
    /// </summary>
    public static ILanguageService AddJsonByFileName(this ILanguageService sources, string path, SearchOption searchOption, bool reloadOnChange)
    {
        return AddJson(sources, path, searchOption, reloadOnChange, file => Path.GetFileNameWithoutExtension(file));
    }

    /// <summary>
    /// 加载 path 下的 *.json,所在文件夹名即语言(en-US/app.json → en-US)
    /// </summary>
    public static ILanguageService AddJsonByFolderName(this ILanguageService sources, string path, SearchOption searchOption, bool reloadOnChange)
    {
        return AddJson(sources, path, searchOption, reloadOnChange, file => Path.GetFileName(Path.GetDirectoryName(file)));
    }

    private static ILanguageService AddJson(ILanguageService sources, string path, SearchOption searchOption, bool reloadOnChange, Func<string, string> cultureOf)
    {
        foreach (string file in Directory.EnumerateFiles(path, "*.json", searchOption))
        {
            sources.GetRoot(cultureOf(file)).AddJsonFile(file, optional: false, reloadOnChange: reloadOnChange);
        }

        return sources;
    }
}
