using System;
using System.Collections.Generic;

namespace RuleAutomation
{
    /// <summary>
    /// Holds at most one rule runner; the first caller's application handle is kept for the life of
    /// the process.
    /// </summary>
    internal class RuleAutomationPool
    {
        IList<IRuleAutomation> mListRuleAutomation = new List<IRuleAutomation>();

        private RuleAutomationPool()
        {
        }

        private static RuleAutomationPool sRuleAutomationPoolInst = new RuleAutomationPool();
        public static RuleAutomationPool Instance
        {
            get
            {
                return sRuleAutomationPoolInst;
            }
        }

        public IRuleAutomation GetRuleAutomation(Inventor.Application InvApp)
        {
            try
            {
                if (mListRuleAutomation.Count == 0)
                {
                    iLogicRuleAutomation ruleAutomation = new iLogicRuleAutomation(InvApp);
                    mListRuleAutomation.Add(ruleAutomation);
                    return ruleAutomation;
                }

                // A later caller's handle is released here because the cached runner keeps the
                // first one, so the caller must not use its reference afterwards. The handle that
                // the runner holds itself is not released.
                if (!ReferenceEquals(InvApp, ((iLogicRuleAutomation)mListRuleAutomation[0]).mApp))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(InvApp);
                return mListRuleAutomation[0];
            }
            catch (Exception)
            {
            }

            return null;
        }

        public void Clear()
        {
            // Clear keeps the entry in the list, so a later request reuses a runner whose handles
            // are gone.
            if (mListRuleAutomation.Count == 1)
            {
                mListRuleAutomation[0].Clear();
            }
        }
    }
}
