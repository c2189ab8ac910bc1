/*
 * Shortcut overloads for loading JSON language files. They fill in defaults and forward to the
 * overload taking reloadOnChange, always passing false.
 */
namespace Ao.Lang;

public static partial class LanguageServiceExtensions
{
    /// <summary>
    /// 默认语言文件夹
    /// </summary>
    public const string DefaultLookupFolder = "Strings";

    /// <summary>
    /// Without a path, looks in the Strings folder under the application base directory and
    /// searches all subdirectories.
    /// </summary>
    public static ILanguageService AddJsonByFileName(this ILanguageService sources)
    {
        string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultLookupFolder);

        return sources.AddJsonByFileName(path, SearchOption.AllDirectories, false);
    }

    /// <summary>
    /// A path without a search option searches all subdirectories.
    /// </summary>
    public static ILanguageService AddJsonByFileName(this ILanguageService sources, string path)
    {
        return sources.AddJsonByFileName(path, SearchOption.AllDirectories, false);
    }

    public static ILanguageService AddJsonByFileName(this ILanguageService sources, string path, SearchOption searchOption)
    {
        return sources.AddJsonByFileName(path, searchOption, false);
    }

    /// <summary>
    /// Same defaults as the file-name form, but the folder-name loader is used.
    /// </summary>
    public static ILanguageService AddJsonByFolderName(this ILanguageService sources)
    {
        string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultLookupFolder);

        return sources.AddJsonByFolderName(path, SearchOption.AllDirectories, false);
    }

    public static ILanguageService AddJsonByFolderName(this ILanguageService sources, string path)
    {
        return sources.AddJsonByFolderName(path, SearchOption.AllDirectories, false);
    }

    public static ILanguageService AddJsonByFolderName(this ILanguageService sources, string path, SearchOption searchOption)
    {
        return sources.AddJsonByFolderName(path, searchOption, false);
    }
}
