using System;
using System.Configuration;
using System.Reflection;

/// <summary>
/// Points the settings at the test's config file, the one the client ships. The .NET Framework
/// reads the test domain's config by itself; Mono's settings provider reads the entry assembly's,
/// which in the test runner's domain is not the test's, unless its hook for web applications
/// names another file.
/// </summary>
public static class TestConfig
{
    public static void Use()
    {
        Type provider = typeof(ApplicationSettingsBase).Assembly.GetType("System.Configuration.CustomizableFileSettingsProvider");
        FieldInfo hook = provider == null ? null : provider.GetField("webConfigurationFileMapType", BindingFlags.NonPublic | BindingFlags.Static);
        if (hook != null)
        {
            hook.SetValue(null, typeof(DomainConfigMap));
        }
    }

    public sealed class DomainConfigMap : ConfigurationFileMap
    {
        public DomainConfigMap() : base(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
        {
        }
    }
}
