/*
 * Check the template, configuration and settings rules the desktop client applies before showing
 * an alert. HtmlTemplateValidator fills a template's HTMLVAR placeholders, encodes the values and
 * points server resource paths at the configured host and port. ReadGaldedorDesktopConfigFile
 * merges config.xml with settings.config; one test edits settings.config and restores it in a
 * finally block, then reloads the configuration, so later tests see the file as it was.
 * FormCommonCode sizes windows, sets form properties from string settings and expands variables in
 * config strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Galdedor.DesktopUI;
using Galdedor.PKI;
using Xunit;

public class RuleTests
{
    [Fact]
    public void TemplateIsFilledEncodedAndPointedAtTheConfiguredServer()
    {
        JavaProperties props = new JavaProperties();
        props[MessageFields.HTMLTEMPLATE] = "<html>\n<body><h1>HTMLVAR{{Alert Title}}</h1><p>HTMLVAR{{Alert Title}}</p>"
            + "<img src=\"file:///GaldedorServerPath/images/flood.png\"/></body></html>";
        // The placeholder "Alert Title" is looked up under the key HTMLVAR plus "Alert_Title",
        // with the space turned into an underscore.
        props[MessageFields.HTMLVAR + "Alert_Title"] = "Flood <warning>";

        string html = HtmlTemplateValidator.GetHtmlBody(props);

        Assert.Equal("<html>" + Environment.NewLine + "<!DOCTYPE html>\n<body><h1>Flood &lt;warning&gt;</h1><p>Flood &lt;warning&gt;</p>"
            + "<img src=\"http://localhost:8080/resource/en/images/flood.png\"/></body></html>", html);
    }

    [Fact]
    public void ResourcePathsFollowTheServersSchemeAndPort()
    {
        // With the flag true, a localhost resource URL is rewritten to the configured http scheme
        // and port 8080, whether it came in as http or https.
        Assert.Equal("http://localhost:8080/resource/en/a.mp3", HtmlTemplateValidator.ReplaceResourcePaths("http://localhost/resource/en/a.mp3", true));
        Assert.Equal("http://localhost:8080/resource/en/a.mp3", HtmlTemplateValidator.ReplaceResourcePaths("https://localhost/resource/en/a.mp3", true));
        // With the flag false, the other host's URL is returned unchanged.
        Assert.Equal("https://other.example/a.png", HtmlTemplateValidator.ReplaceResourcePaths("https://other.example/a.png", false));
    }

    [Fact]
    public void ConfigFileGivesItsSettingsAndDefaultsForTheMissingOnes()
    {
        GaldedorConfigurationItems items = ReadGaldedorDesktopConfigFile.GetGaldedorConfigurationItemsObject();
        Assert.Equal("localhost", items.GaldedorServerHostname);
        Assert.Equal(8080, items.GaldedorServerPort);
        Assert.False(items.GaldedorServerForceHttps);
        Assert.True(items._AllowUnsignedHtmlTemplates);
        Assert.False(items.TestMode);
        Assert.Equal(-1, items.ShowOnMonitor);
        Assert.True(items.StealFocusOnActivation);
        // Keys config.xml lacks come from the settings file.
        Assert.Equal("Escape", items.DismissKeys);
        Assert.True(items.AllowUserRightClickToDismiss);
        // The request timeout is read in milliseconds: 30000 is thirty seconds.
        Assert.Equal(30000, ReadGaldedorDesktopConfigFile.GetRequestTimeoutMillis());
        Assert.Equal("INFO", ReadGaldedorDesktopConfigFile.GetLoggingLevel());
        // The custom variable name is set on the shared configuration and reset to empty straight
        // after, so other tests do not see it.
        Galdedor.Core.GaldedorDesktopCommon.galdedorConfigurations.configuration.panicButtonCustomSystemVariableName = "SITE";
        Assert.Equal("SITE", ReadGaldedorDesktopConfigFile.GetPanicButtonCustomSystemVariableName());
        Galdedor.Core.GaldedorDesktopCommon.galdedorConfigurations.configuration.panicButtonCustomSystemVariableName = "";
        // the settings file gives the lockout in seconds
        string file = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(Galdedor.Core.GaldedorDesktopCommon).Assembly.Location), "settings.config");
        string original = System.IO.File.ReadAllText(file);
        // The edit depends on the exact text "\"minSecondsBeforeClosingAlert\": 0" in the file; 2
        // seconds must come back as 2000 milliseconds.
        System.IO.File.WriteAllText(file, original.Replace("\"minSecondsBeforeClosingAlert\": 0", "\"minSecondsBeforeClosingAlert\": 2"));
        try
        {
            Assert.Equal(2000, ReadGaldedorDesktopConfigFile.GetGaldedorConfigurationItemsObject().DismissButtonHTMLCloseDelayMilliseconds);
        }
        finally
        {
            System.IO.File.WriteAllText(file, original);
            // Reloading after the restore puts the shared configuration back to the file's values.
            Galdedor.Core.GaldedorDesktopCommon.LoadJson();
        }
    }

    [Fact]
    public void UnsignedTemplateIsShownOnlyWhenAllowed()
    {
        JavaProperties props = new JavaProperties();
        props[MessageFields.HTMLTEMPLATE] = "<p>unsigned</p>";
        // The template carries no signature, yet it passes because the configuration allows
        // unsigned templates.
        Assert.True(HtmlTemplateValidator.IsTemplateSignedProperly(props, new PKIUtilBouncyCastle()));
    }

    [Fact]
    public void ClientSizeIsPixelsOrAShareOfTheScreenWithinIt()
    {
        // A percentage is a share of the screen: 50% of 1920 is 960, and 150% is capped at 1920.
        Assert.Equal(960, FormCommonCode.ClientSizeHelper("50%", 1920, 375));
        Assert.Equal(1920, FormCommonCode.ClientSizeHelper("150%", 1920, 375));
        Assert.Equal(300, FormCommonCode.ClientSizeHelper("300", 1920, 375));
        // A plain number is taken as pixels and also capped at the screen size; 0 and text that is
        // not a number give the default of 375.
        Assert.Equal(1920, FormCommonCode.ClientSizeHelper("2500", 1920, 375));
        Assert.Equal(375, FormCommonCode.ClientSizeHelper("0", 1920, 375));
        Assert.Equal(375, FormCommonCode.ClientSizeHelper("wide", 1920, 375));
    }

    [Fact]
    public void SettingsReachTheFormsByNameWithTheirTypes()
    {
        FormInfoMessaging form = new FormInfoMessaging(false);
        // Each string is converted to the type of the form property with the same name.
        new FormCommonCode().SetPropertiesThroughReflection(new Dictionary<string, object>
        {
            { "plainText", "Stay indoors" },
            { "DisplayCorner", "topleft" },
            { "AllowUserToMove", "True" },
            { "AlertAnimationMillis", "300" },
            { "ClientBorderColor", "#112233" },
            { "TextForegroundColor", "not a colour" },
            { "ShowOnMonitor", "many" }
        }, form, form);
        Assert.Equal("Stay indoors", form.PlainText);
        // "topleft" matches the TopLeft corner, and "#112233" gives red 0x11, green 0x22, blue
        // 0x33.
        Assert.Equal(FormCommonCode.Corner.TopLeft, form.DisplayCorner);
        Assert.True(form.AllowUserToMove);
        Assert.Equal(300, form.AlertAnimationMillis);
        Assert.Equal(Color.FromArgb(0x11, 0x22, 0x33), form.ClientBorderColor);
        // A colour that cannot be read becomes black, and "many" for ShowOnMonitor leaves the form
        // at -1.
        Assert.Equal(Color.Black, form.TextForegroundColor);
        Assert.Equal(-1, form.ShowOnMonitor);
        form.Dispose();
    }

    [Fact]
    public void ConfigVariablesAreReplacedWithTheMachinesValues()
    {
        PanicButton button = new PanicButton { mMessageMonitor = new ZalroLio.MessageMonitorCXF() };
        button.mMessageMonitor.Username = "jdoe";
        Environment.SetEnvironmentVariable("GALDEDOR_SITE", "North");
        // %DMC-computername% becomes the machine name, {Username} the monitor's user name and
        // %GALDEDOR_SITE% the environment variable; an unknown %NAME% becomes empty and the
        // trailing tab is dropped.
        Assert.Equal(Environment.MachineName + "/jdoe/North/", FormCommonCode.ReplaceConfigFileVariables("%DMC-computername%/{Username}/%GALDEDOR_SITE%/%NO_SUCH_VARIABLE%\t", button));
    }
}
