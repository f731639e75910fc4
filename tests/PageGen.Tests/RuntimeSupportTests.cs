/*
 * Checks through reflection that event handlers given to the static ModuleUninitializer instance
 * inside a separate AppDomain each run once when that domain unloads, newest first. The test
 * passes a temp log path into the domain with SetData, runs Register there with DoCallBack, and
 * after Unload reads the file that both handlers appended to.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace PageGen.Tests
{
    public class RuntimeSupportTests
    {
        [Fact]
        public void Handlers_run_once_newest_first_when_their_domain_unloads()
        {
            AppDomain domain = AppDomain.CreateDomain("uninit", null, AppDomain.CurrentDomain.SetupInformation);
            string log = System.IO.Path.GetTempFileName();
            domain.SetData("log", log);
            domain.DoCallBack(Register);
            AppDomain.Unload(domain);
            Assert.Equal("second,first,", System.IO.File.ReadAllText(log));
        }

        static void Register()
        {
            Type t = typeof(PageGen.Form1).Assembly.GetType("RuntimeSupport.ModuleUninitializer");
            object instance = t.GetField("_ModuleUninitializer", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            MethodInfo add = t.GetMethod("AddHandler", BindingFlags.Instance | BindingFlags.NonPublic);
            add.Invoke(instance, new object[] { new EventHandler(First) });
            add.Invoke(instance, new object[] { new EventHandler(Second) });
        }

        static void First(object s, EventArgs e) { Append("first,"); }
        static void Second(object s, EventArgs e) { Append("second,"); }
        /// <summary>
        /// Runs inside the child domain, so GetData reads the path the test stored there;
        /// AppendAllText keeps earlier entries, which is what records the order.
        /// </summary>
        static void Append(string text) { System.IO.File.AppendAllText((string)AppDomain.CurrentDomain.GetData("log"), text); }
    }
}
