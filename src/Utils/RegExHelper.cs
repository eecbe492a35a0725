/*
 * Regex wrapper that builds the configured pattern with IgnoreCase and Singleline options on each
 * call and either returns the matches or reports them through found and not-found events.
 */
using System;
using System.Text.RegularExpressions;

namespace QA.TFS.Utils
{
    public class RegExHelper
    {
        private string _Regex = "";
        private bool _UseSingleline = true;
        private bool _UseIgnoreCase = true;
        public string Regex { get { return _Regex; } set { _Regex = value; } }
        public bool UseSingleline { get { return _UseSingleline; } set { _UseSingleline = value; } }
        public bool UseIgnoreCase { get { return _UseIgnoreCase; } set { _UseIgnoreCase = value; } }

        public delegate void MatchDelegate(MatchCollection collection, EventArgs args);
        public delegate void MatchErrorDelegate(EventArgs args);

        public event MatchDelegate OnMatchFound;
        public event MatchErrorDelegate OnMatchNotFound;

        /// <summary>
        /// Raises exactly one of the two events, passing the caller's args through; nothing happens
        /// if that event has no subscribers.
        /// </summary>
        public void ExtractValue(string content, EventArgs args)
        {

            MatchCollection matches= this.ExtractValue(content);
            if (matches.Count > 0)
            {
                if (OnMatchFound != null)
                {
                    OnMatchFound(matches, args);
                }
            }
            else
            {
                if (OnMatchNotFound != null)
                {
                    OnMatchNotFound(args);
                }
            }

        }

        public MatchCollection ExtractValue(string content)
        {
            Regex reg;
            // Options follow the two flags, e.g. UseIgnoreCase true and UseSingleline false gives
            // IgnoreCase only; the default empty pattern matches at every position, so content
            // "ab" yields 3 empty matches.
            if (_UseSingleline && _UseIgnoreCase)
            {
                reg = new Regex(_Regex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }
            else if (_UseIgnoreCase)
            {
                reg = new Regex(_Regex, RegexOptions.IgnoreCase);
            }
            else if (_UseSingleline)
            {
                reg = new Regex(_Regex, RegexOptions.Singleline);
            }
            else
            {
                reg = new Regex(_Regex);
            }

            return reg.Matches(content);
        }


        /// <summary>
        /// Ignores the Regex property and both flags, so matching here is case-sensitive and '.'
        /// does not cross newlines.
        /// </summary>
        public bool Exists(string content, string expression)
        {
            try
            {
                Regex reg = new Regex(expression);
                return reg.IsMatch(content);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
