/*
 * Contract for running rules by file path or by name in a document, and releasing held handles.
 */
namespace RuleAutomation
{
    interface IRuleAutomation
    {
        int ExecuteRule(string strRulePath);
        int ExecuteRule(string strRulePath, Inventor.NameValueMap ruleArguments);
        int ExecuteRule(Inventor.Document doc, string strRuleName);
        void Clear();
    }
}
