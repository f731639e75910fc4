using System;
using System.IO;
using System.Reflection;

namespace PageGen.Tests
{
    /// <summary>Fresh settings folder per test, and reflection access to Form1's private members.</summary>
    public static class TestEnv
    {
        public static string FreshConfig()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pgtest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");
            // as at a fresh start: the statics the last test left (picture shown, album, publish flags) back to their first values
            typeof(Form1).TypeInitializer.Invoke(null, null);
            typeof(Module1).TypeInitializer.Invoke(null, null);
            return dir;
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pgalbum_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string name)
        {
            Type t = o as Type ?? o.GetType();
            object target = o is Type ? null : o;
            FieldInfo f = t.GetField(name, All);
            if (f != null) return (T)f.GetValue(target);
            return (T)t.GetProperty(name, All).GetValue(target);
        }

        public static void Set(object o, string name, object value)
        {
            Type t = o as Type ?? o.GetType();
            object target = o is Type ? null : o;
            FieldInfo f = t.GetField(name, All);
            if (f != null) f.SetValue(target, value); else t.GetProperty(name, All).SetValue(target, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            object target = o is Type ? null : o;
            foreach (MethodInfo m in t.GetMethods(All))
                if (m.Name == name && m.GetParameters().Length == args.Length)
                {
                    try { return m.Invoke(target, args); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                }
            throw new MissingMethodException(t.Name, name);
        }
    }
}
