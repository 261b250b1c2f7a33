/*
 * Implements INameWorker with plain substring search, optionally ignoring case by lowering both
 * the condition and the name with invariant casing. Matching uses Contains. Replacement uses
 * String.Replace only on the unlimited case-sensitive path. Every other path goes through
 * ReplaceWithCount, which collects non-overlapping hits left to right and then splices the
 * replacer in.
 */
using System;
using System.Collections.Generic;

namespace UniversalRenameTool
{
    public class SimpleNameWorker : INameWorker
    {
        private string _condition;
        private bool _ignoreCase;

        public SimpleNameWorker(string condition, bool ignoreCase)
        {
            _ignoreCase = ignoreCase;
            // The condition is lowered once here, so IsWantedName and ReplaceWithCount only need
            // to lower the name.
            _condition = _ignoreCase ? condition.ToLowerInvariant() : condition;
        }

        public bool IsWantedName(string name)
        {
            if (_ignoreCase)
                return name.ToLowerInvariant().Contains(_condition);
            else
                return name.Contains(_condition);
        }

        public string Replace(string name, string replacer, int count)
        {
            if (count < 0)
            {
                // Unlimited
                if (!_ignoreCase)
                    return name.Replace(_condition, replacer);

                return ReplaceWithCount(name, replacer, Int32.MaxValue);
            }
            else
            {
                return ReplaceWithCount(name, replacer, count);
            }
        }

        private string ReplaceWithCount(string name, string replacer, int count)
        {
            // An empty condition matches at every position and would never advance the search, so
            // the name is returned unchanged.
            if (_condition.Length == 0)
                return name;

            string lowercaseName = _ignoreCase ? name.ToLowerInvariant() : name;

            // name の内部に見つかったパターンの位置
            List<int> foundPosition = new List<int>();

            // 検索
            int position = 0;
            while (position < lowercaseName.Length)
            {
                position = lowercaseName.IndexOf(_condition, position);
                if (position < 0 || foundPosition.Count >= count)
                    break;

                foundPosition.Add(position);
                // Skipping past the whole match keeps hits from overlapping: condition "aa" in
                // "aaaa" gives positions 0 and 2.
                position += _condition.Length;
            }

            // 置換
            // 文字列の途中に文字列を差し込むため、末尾から置換を行う
            string result = name;
            // Replacing from the last hit keeps earlier positions valid when the replacer length
            // differs. For example, name "abab", condition "b" and replacer "xyz" give hits 1 and
            // 3. Replacing at 3 gives "abaxyz", then replacing at 1 gives "axyzaxyz".
            for (int i = foundPosition.Count - 1; i >= 0; i--)
            {
                int pos = foundPosition[i];
                result = result.Substring(0, pos) + replacer + result.Substring(pos + _condition.Length);
            }

            return result;
        }
    }
}
