using System;
using System.IO;
using System.Reflection;

namespace EvvoDex.Template.Tests
{
    /// <summary>
    /// Helpers the test classes share: a settings folder of their own, and reaching the program's
    /// non-public fields and methods.
    /// </summary>
    internal static class TestSupport
    {
        /// <summary>
        /// Sends the user settings and temporary folders to a folder of their own under the temp
        /// folder, not to the home of whoever runs the tests.
        /// </summary>
        public static void UseHome(string name)
        {
            string home = Path.Combine(Path.GetTempPath(), name);
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
        }

        /// <summary>
        /// Builds the main window the way Program.Main does and runs its Load.
        /// </summary>
        public static MainForm StartMainForm()
        {
            UserSettings.LoadSettings();
            MainForm form = new MainForm();
            Call(form, "OnLoad", EventArgs.Empty);
            return form;
        }

        /// <summary>
        /// The value of the named instance field, declared on the target's type or a base type.
        /// </summary>
        public static T Field<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(target);
                }
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Calls the named instance method that takes as many arguments as given, declared on the
        /// target's type or a base type.
        /// </summary>
        public static object Call(object target, string name, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == name && method.GetParameters().Length == args.Length)
                    {
                        return method.Invoke(target, args);
                    }
                }
            }
            throw new MissingMethodException(name);
        }
    }
}
