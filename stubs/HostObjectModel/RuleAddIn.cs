// Stand-in for the automation object of the host's rule add-in, which 009's iLogicRuleAutomation
// reaches by late binding. It runs nothing: it records each run so that a caller can see what ran.
using System.Collections.Generic;

namespace RuleAddIn
{
    public class RuleRun
    {
        public RuleRun(string entry, Inventor.Document document, string rule, Inventor.NameValueMap arguments)
        {
            Entry = entry;
            Document = document;
            Rule = rule;
            Arguments = arguments;
        }

        public string Entry { get; }
        public Inventor.Document Document { get; }
        public string Rule { get; }
        public Inventor.NameValueMap Arguments { get; }
    }

    public class RuleAddInAutomation
    {
        /// <summary>The client id under which the host lists the rule add-in.</summary>
        public const string ClientId = "{3BDD8D79-2179-4B11-8A5A-257B1C0263AC}";

        public List<RuleRun> Runs { get; } = new List<RuleRun>();

        public void RunExternalRule(Inventor.Document document, string path)
        {
            Runs.Add(new RuleRun("RunExternalRule", document, path, null));
        }

        public void RunExternalRuleWithArguments(Inventor.Document document, string path, Inventor.NameValueMap arguments)
        {
            Runs.Add(new RuleRun("RunExternalRuleWithArguments", document, path, arguments));
        }

        public void RunRule(Inventor.Document document, string name)
        {
            Runs.Add(new RuleRun("RunRule", document, name, null));
        }
    }
}
