using System.Text.RegularExpressions;
using Core.Proxy;

namespace FenleRa.Utils
{
    /// <summary>
    /// Turns a scanned code into the waybill number through the transfer-number rule (t_config key
    /// transfernum.rule): one regular expression per line, and the first that matches gives the
    /// number, its first group when it has one.
    /// </summary>
    public class WaybillNumberRule
    {
        /// <summary>
        /// The number the rule gives for the code, or null when no expression matches.
        /// </summary>
        public static string ReturnNo(string code)
        {
            var config = DataRequest.QueryDictionary("select t.value from t_config t where t.key = ?", "transfernum.rule");
            var rule = config == null ? null : Converter.Convert<string>(config["VALUE"]);
            if (string.IsNullOrEmpty(rule) || code == null)
            {
                return null;
            }
            foreach (var line in rule.Split('\n'))
            {
                if (string.IsNullOrWhiteSpace(line))
                {
                    continue;
                }
                var match = Regex.Match(code, line.Trim());
                if (match.Success)
                {
                    return match.Groups.Count > 1 ? match.Groups[1].Value : match.Value;
                }
            }
            return null;
        }
    }
}
