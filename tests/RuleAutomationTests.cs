/*
 * Checks that GlobalInterface.ExecuteRule finds the rule add-in by client id among the
 * application's add-ins and calls its rule entry points. The test add-in records each call in
 * Runs. Every test builds a fresh add-in and application, and the constructor empties
 * RuleAutomationPool's private runner list, so a runner cached by one test never serves another. A
 * return of 0 means the rule ran and -1 means no add-in matched.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RuleAddIn;
using RuleAutomation;
using Xunit;

public class RuleAutomationTests
{
    /// <summary>
    /// A shared add-in records each run's entry name, rule path, document and arguments in Runs, in
    /// call order.
    /// </summary>
    readonly RuleAddInAutomation m_addIn = new RuleAddInAutomation();
    readonly Inventor.Application m_application = new Inventor.Application();

    public RuleAutomationTests()
    {
        // The pool keeps its first runner for the process, and under Mono a later caller's handle
        // can't be released (see the README): each test starts from an empty pool.
        FieldInfo list = typeof(RuleAutomationPool).GetField("mListRuleAutomation", BindingFlags.NonPublic | BindingFlags.Instance);
        ((IList<IRuleAutomation>)list.GetValue(RuleAutomationPool.Instance)).Clear();
        // This is the document each run is expected to carry unless a test replaces it.
        m_application.ActiveEditDocument = new Inventor.Document("Layout1");
    }

    void AddRuleAddIn()
    {
        // Registering under RuleAddInAutomation.ClientId is what lets the lookup find this add-in.
        m_application.ApplicationAddIns.Add(new Inventor.ApplicationAddIn(RuleAddInAutomation.ClientId, m_addIn));
    }

    [Fact]
    public void ExecuteRuleRunsTheRuleFileThroughTheRuleAddIn()
    {
        AddRuleAddIn();

        Assert.Equal(0, GlobalInterface.ExecuteRule(m_application, "/rules/place.iLogicVb"));

        RuleRun run = Assert.Single(m_addIn.Runs);
        Assert.Equal("RunExternalRule", run.Entry);
        Assert.Equal("/rules/place.iLogicVb", run.Rule);
        Assert.Same(m_application.ActiveEditDocument, run.Document);
    }

    [Fact]
    public void ASecondCallWithTheSameApplicationRunsThroughTheCachedRunner()
    {
        AddRuleAddIn();

        GlobalInterface.ExecuteRule(m_application, "/rules/first.iLogicVb");
        // The second call must reach the same add-in through the cached runner. Runs keeps both
        // rules in call order.
        Assert.Equal(0, GlobalInterface.ExecuteRule(m_application, "/rules/second.iLogicVb"));

        Assert.Equal(new[] { "/rules/first.iLogicVb", "/rules/second.iLogicVb" }, m_addIn.Runs.Select(run => run.Rule));
    }

    [Fact]
    public void TheConnectorOverloadAlwaysRunsTheFixedRuleFile()
    {
        AddRuleAddIn();

        // The connector names and ids are passed, but the recorded rule is the same fixed path
        // whatever they are.
        GlobalInterface.ExecuteRule(m_application, "Pump", "P1", "C1", "Valve", "V1", "C2");

        Assert.Equal(@"C:\TestiLogicRule.iLogicVb", Assert.Single(m_addIn.Runs).Rule);
    }

    [Fact]
    public void ARuleWithArgumentsGoesToTheArgumentsEntryWithTheActiveEditDocument()
    {
        AddRuleAddIn();
        Inventor.NameValueMap arguments = new Inventor.NameValueMap();
        arguments.Add("Width", 10);
        Inventor.Document edited = new Inventor.Document("SubAssembly");
        // Replacing the active document after construction shows it is read at call time, not when
        // the runner is created.
        m_application.ActiveEditDocument = edited;

        GlobalInterface.ExecuteRule(m_application, "/rules/size.iLogicVb", arguments);

        RuleRun run = Assert.Single(m_addIn.Runs);
        Assert.Equal("RunExternalRuleWithArguments", run.Entry);
        Assert.Same(edited, run.Document);
        Assert.Same(arguments, run.Arguments);
    }

    [Fact]
    public void WithoutTheRuleAddInNothingRuns()
    {
        // The same add-in object is registered under a different id. The lookup goes by id, so the
        // call returns -1 and no run is recorded.
        m_application.ApplicationAddIns.Add(new Inventor.ApplicationAddIn("{00000000-0000-0000-0000-000000000001}", m_addIn));

        Assert.Equal(-1, GlobalInterface.ExecuteRule(m_application, "/rules/place.iLogicVb"));

        Assert.Empty(m_addIn.Runs);
    }
}
