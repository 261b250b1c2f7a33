/*
 * Implements INameWorker with a .NET regular expression built once in the constructor, optionally
 * case-insensitive.
 */
using System;
using System.Text.RegularExpressions;

namespace UniversalRenameTool
{
    public class RegExNameWorker : INameWorker
    {
        private Regex _regex;

        public RegExNameWorker(string condition, bool ignoreCase)
        {
            _regex = ignoreCase ? new Regex(condition, RegexOptions.IgnoreCase) : new Regex(condition);
        }

        public bool IsWantedName(string name)
        {
            return _regex.IsMatch(name);
        }

        /// <summary>
        /// Regex.Replace treats count as the maximum number of replacements, and -1 means all,
        /// which matches the interface's unlimited convention.
        /// </summary>
        public string Replace(string name, string replacer, int count)
        {
            return _regex.Replace(name, replacer, count);
        }
    }
}
