/*
 * Wraps the iLogic add-in's automation object, found once by client ID among the application's
 * add-ins, and calls its methods through late-bound reflection. Each run hands the add-in a
 * document and a rule path or name. It returns the rule's result as an int, 0 when the result is
 * null, and -1 on any exception. Clear releases the application handle and drops both references.
 * After that, any run throws inside its try and returns -1.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace RuleAutomation
{
    internal sealed class iLogicRuleAutomation : IRuleAutomation
    {
        /// <summary>
        /// Matched without regard to case against each add-in's ClientId.
        /// </summary>
        private const String kiLogicAddinClientId = "{3bdd8d79-2179-4b11-8a5a-257b1c0263ac}";
        
        private Object miLogicRuleAuto;
        /// <summary>
        /// Internal so the pool can compare a caller's handle with this one by reference.
        /// </summary>
        internal Inventor.Application mApp;

        public iLogicRuleAutomation(Inventor.Application invApp)
        {
            mApp = invApp;
            // The lookup runs only here, so an add-in loaded after construction is not picked up.
            miLogicRuleAuto = GetiLogicAutomation(invApp);
        }

        /// <summary>
        /// Returns null when the add-in is not loaded, which makes every later run throw inside its
        /// try and return -1.
        /// </summary>
        public static object GetiLogicAutomation(Inventor.Application app)
        {
            // Get all active AddIns
            Inventor.ApplicationAddIns appAddIns = app.ApplicationAddIns;

            Inventor.ApplicationAddIn addIn = default(Inventor.ApplicationAddIn);

            foreach (Inventor.ApplicationAddIn anAddIn in appAddIns)
            {
                // The first add-in that matches is taken and the scan stops.
                if (anAddIn.ClientId.Equals(kiLogicAddinClientId, StringComparison.OrdinalIgnoreCase))
                {
                    addIn = anAddIn;
                    break;
                }
            }

            if (addIn != null)
            {
                return addIn.Automation;
            }

            return null;
        }

        public int ExecuteRule(string strRulePath)
        {
            return ExecuteRule(strRulePath, null);
        }

        public int ExecuteRule(string strRulePath, Inventor.NameValueMap ruleArguments)
        {
            try
            {
                Type type = miLogicRuleAuto.GetType();

                if (ruleArguments != null)
                {
                    Object[] args = new Object[3];
                    // Read at each call, so the rule targets whatever document is being edited at
                    // that moment.
                    args[0] = mApp.ActiveEditDocument;
                    args[1] = strRulePath;
                    args[2] = ruleArguments;

                    // The arguments map is passed as the third parameter; a null result returns
                    // zero.
                    object runResult = type.InvokeMember("RunExternalRuleWithArguments", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, miLogicRuleAuto, args);
                    if (runResult == null)
                    {
                        return 0;
                    }
                    // A numeric result is converted: a double 2.6 becomes 3. A result that cannot
                    // be converted throws, and the catch turns that into -1.
                    return Convert.ToInt32(runResult);
                }
                else
                {
                    Object[] args = new Object[2];
                    args[0] = mApp.ActiveEditDocument;
                    args[1] = strRulePath;

                    object runResult = type.InvokeMember("RunExternalRule", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, miLogicRuleAuto, args);
                    if (runResult == null)
                    {
                        return 0;
                    }
                    return Convert.ToInt32(runResult);
                }
                
            }
            catch (Exception)
            {
            }
            // A run returns the rule's result, zero when it gives none; a failure returns -1.
            return -1;
        }

        /// <summary>
        /// Runs a rule by name in the given document rather than from a file. The active edit
        /// document is not used here.
        /// </summary>
        public int ExecuteRule(Inventor.Document doc, string strRuleName)
        {
            try
            {
                Type type = miLogicRuleAuto.GetType();

                Object[] args = new Object[2];
                args[0] = doc;
                args[1] = strRuleName;

                object runResult = type.InvokeMember("RunRule", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, miLogicRuleAuto, args);
                if (runResult == null)
                {
                    return 0;
                }
                return Convert.ToInt32(runResult);
            }
            catch (Exception)
            {
            }

            return -1;
        }

        public void Clear()
        {
            // After this, miLogicRuleAuto is null, so GetType in any run throws and the run
            // returns -1.
            System.Runtime.InteropServices.Marshal.ReleaseComObject(mApp);
            mApp = null;
            miLogicRuleAuto = null;
        }
    }

}
