namespace UniversalRenameTool
{
    /// <summary>
    /// Name matching used for renaming. SimpleNameWorker treats any negative count as unlimited,
    /// and a count of 0 replaces nothing in either implementation.
    /// </summary>
    public interface INameWorker
    {
        /// <summary>
        /// 条件にマッチしている名前かを返します
        /// </summary>
        /// <param name="name">検索される名前</param>
        /// <returns>検索にマッチしているなら true</returns>
        bool IsWantedName(string name);

        /// <summary>
        /// 指定した名前の検索条件にマッチした部分を、指定した文字列で置き換えます。
        /// </summary>
        /// <param name="name">検索される名前</param>
        /// <param name="replacer">置き換える文字列</param>
        /// <param name="count">置き換える最大件数。-1 の場合は無制限</param>
        /// <returns>置き換えた結果の文字列</returns>
        string Replace(string name, string replacer, int count);
    }
}
