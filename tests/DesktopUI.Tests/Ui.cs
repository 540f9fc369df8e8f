using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Galdedor.PKI;
using Xunit;

// The windows share Application.OpenForms and FormAlertHistory's statics, so the tests run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the window tests share: an alert's properties, the message pump, and the forms' own
/// members that no caller outside them reaches.
/// </summary>
static class Ui
{
    public static JavaProperties Alert(string message)
    {
        JavaProperties props = new JavaProperties();
        props["MessageText"] = message;
        props["SubjectText"] = "Weather alert";
        props["ClientWidth"] = "420";
        props["ClientHeight"] = "260";
        return props;
    }

    public static T Open<T>() where T : Form
    {
        return Application.OpenForms.OfType<T>().Last();
    }

    public static object Get(object owner, string name)
    {
        Type type = owner as Type ?? owner.GetType();
        for (; type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            if (field != null)
                return field.GetValue(owner is Type ? null : owner);
        }
        throw new MissingFieldException(name);
    }

    public static object Call(object owner, string name, params object[] args)
    {
        return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
    }

    /// <summary>
    /// A key press as the form's key handling sees it.
    /// </summary>
    public static void Press(Form form, Keys key)
    {
        Call(form, "ProcessCmdKey", new Message(), key);
    }
}
