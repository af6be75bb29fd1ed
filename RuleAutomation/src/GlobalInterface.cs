/*
 * Static entry points that run an iLogic rule through the one runner cached in the pool, and turn
 * any exception into -1. Deinitialize lets that runner give up its application handle. The first
 * caller's application handle becomes the runner's; a later caller's different handle is released
 * by the pool.
 */
using System;

namespace RuleAutomation
{
    public class GlobalInterface
    {
        public static int ExecuteRule(Inventor.Application invApp, string strSmartComptype1, string strComponentName1, string strConnectorId1, string strSmartComptype2, string strComponentName2, string strConnectorId2)
        {
            try
            {
                RuleAutomationPool ruleAutomationPool = RuleAutomationPool.Instance;
                // The first call builds the runner from invApp; later calls reuse it.
                IRuleAutomation ruleAutomation = ruleAutomationPool.GetRuleAutomation(invApp);
                return ruleAutomation.ExecuteRule(@"C:\TestiLogicRule.iLogicVb");
            }
            catch (Exception)
            {
            }

            // A failure returns -1; a run returns the rule's status.
            return -1;
        }

        public static int ExecuteRule(Inventor.Application invApp, string ruleFilePath)
        {
            // A null map sends the run to the no-arguments path of the runner.
            return ExecuteRule(invApp, ruleFilePath, null);
        }

        /// <summary>
        /// A null args map runs the rule without arguments; any exception, including a null runner
        /// from the pool, yields -1.
        /// </summary>
        public static int ExecuteRule(Inventor.Application invApp, string ruleFilePath, Inventor.NameValueMap args)
        {
            try
            {
                RuleAutomationPool ruleAutomationPool = RuleAutomationPool.Instance;
                IRuleAutomation ruleAutomation = ruleAutomationPool.GetRuleAutomation(invApp);
                return ruleAutomation.ExecuteRule(ruleFilePath, args);
            }
            catch (Exception)
            {
            }

            return -1;
        }

        public static void Deinitialize()
        {
            RuleAutomationPool ruleAutomationPool = RuleAutomationPool.Instance;
            // The runner stays in the pool after this, so it is not rebuilt by later calls.
            ruleAutomationPool.Clear();
        }

    }
}
