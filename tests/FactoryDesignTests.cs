/*
 * Checks that factory preferences survive a round trip through an XML string, that the XML root
 * must carry the preferences namespace, and that absent sections still come back as objects. It
 * also checks the radio-button preference control. Each UI test hosts the control in a shown Form,
 * so visibility and layout are real. The Buttons helper collects the radio buttons in tree order,
 * so index 1 is always the second choice.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Factory.Design.AppData;
using Autodesk.Factory.Design.AppData.Settings;
using Autodesk.Factory.Design.UI.Controls;
using Xunit;

public class FactoryDesignTests
{
    [Fact]
    public void SavedPreferencesLoadBackWithTheirFloorGridAndSnapSettings()
    {
        FactoryPreferences preferences = new FactoryPreferences();
        // The floor length and width and the minor grid spacing are strings with units, so the
        // round trip also proves that text values come back unchanged.
        preferences.FloorSettings.Size = new FloorSize { Length = "40 m", Width = "25 m" };
        preferences.GridSettings.Visible = new GridSpacing { Major = 5, Minor = "0.5 m" };
        preferences.SnapSettings.GridDistance = 250;
        preferences.SnapSettings.ConnectorSpacing = new SnapConnectorSpacing { Distance = 100 };
        preferences.UseFactoryOnlyInterface = true;

        // No file is written: the XML string from serializing is fed straight back into
        // deserializing.
        FactoryPreferences read = FactoryPreferences.DeserializeFromXmlString(FactoryPreferences.SerializeToXmlString(preferences));

        Assert.Equal("25 m", read.FloorSettings.Size.Width);
        Assert.Equal("0.5 m", read.GridSettings.Visible.Minor);
        Assert.Equal(250, read.SnapSettings.GridDistance);
        Assert.Equal(100, read.SnapSettings.ConnectorSpacing.Distance);
        Assert.True(read.UseFactoryOnlyInterface);
    }

    [Fact]
    public void PreferencesWithoutTheRootNamespaceFailToLoad()
    {
        // A bare root element with no namespace must throw rather than load as empty preferences.
        Assert.Throws<InvalidOperationException>(() => FactoryPreferences.DeserializeFromXmlString("<FactoryPreferences />"));
    }

    [Fact]
    public void SectionsMissingFromTheXmlComeBackAsEmptyObjects()
    {
        FactoryPreferences read = FactoryPreferences.DeserializeFromXmlString(
            "<FactoryPreferences xmlns=\"uri:schemas.vendor.example/Manufacturing/Factory/Design/Preferences/2009/11/16/\" />");

        Assert.NotNull(read.FloorSettings);
        Assert.NotNull(read.GridSettings);
        Assert.NotNull(read.SnapSettings);
        // The three sections come back non-null, but ConnectorSpacing stays null, so only the
        // sections get default objects and not that nested property.
        Assert.Null(read.SnapSettings.ConnectorSpacing);
    }

    static RadioButton[] Buttons(Control control)
    {
        // Walks depth-first in Controls order. A RadioButton is taken as a leaf and its children
        // are not searched, while any other control is recursed into.
        return control.Controls.Cast<Control>().SelectMany(child => child is RadioButton button ? new[] { button } : Buttons(child)).ToArray();
    }

    [Fact]
    public void ThePreferenceControlShowsBothChoicesWithTheFactoryInterfaceChosen()
    {
        using (Form form = new Form())
        {
            UIPreferenceControl control = new UIPreferenceControl();
            form.Controls.Add(control);
            // Showing the form creates the control's handles and lays it out. Visible and Width
            // then reflect the shown state.
            form.Show();

            RadioButton[] buttons = Buttons(control);
            Assert.Equal(new[] { "Factory interface only", "Complete interface" }, buttons.Select(b => b.Text));
            Assert.All(buttons, b => Assert.True(b.Visible && b.Width > 0));
            Assert.True(control.UseFactoryOnlyInterface);
        }
    }

    [Fact]
    public void CheckingTheOtherChoiceSwitchesOffTheFactoryOnlyInterface()
    {
        using (Form form = new Form())
        {
            UIPreferenceControl control = new UIPreferenceControl();
            form.Controls.Add(control);
            form.Show();

            // Checking "Complete interface" must clear the property through the control's own
            // check handling.
            Buttons(control)[1].Checked = true;

            Assert.False(control.UseFactoryOnlyInterface);

            // This drives the buttons from the property side. Setting true first makes the false
            // assignment a real change rather than a repeat of the state left by the click.
            control.UseFactoryOnlyInterface = true;
            control.UseFactoryOnlyInterface = false;
            Assert.True(Buttons(control)[1].Checked);
        }
    }
}
