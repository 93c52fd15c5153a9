using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LANNOTRA.Tests
{
    /// <summary>Drives a form or control as a user would: reaches its private parts by name.</summary>
    public static class Ui
    {
        [DllImport("PC_PlatFormBase.dll")]
        public static extern void sim_SetCard(int slot, short code);

        public static T Get<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static void Type(object owner, string box, string text)
        {
            Get<Control>(owner, box).Text = text;
        }

        public static void Click(object owner, string button)
        {
            Get<Button>(owner, button).PerformClick();
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        /// <summary>Lets queued UI work (timers, invokes) run for a while.</summary>
        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        /// <summary>Runs act, closing each message box it shows; returns their texts.</summary>
        public static System.Collections.Generic.List<string> Dismissing(Action act)
        {
            var texts = new System.Collections.Generic.List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in new System.Collections.ArrayList(Application.OpenForms))
                    if (box.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add(box.Text);
                        box.Close();
                    }
            };
            timer.Start();
            act();
            timer.Dispose();
            return texts;
        }

        /// <summary>Runs the plug-in; act gets the open form and a tick count every 50 ms, and true closes it.</summary>
        public static void Run(IPlugin plugin, CIO io, Func<Form, int, bool> act)
        {
            int tick = 0;
            Timer activate = new Timer { Interval = 50 }, timer = new Timer { Interval = 50 };
            activate.Tick += (s, e) =>
            {
                // As a window manager does: the form's monitor loop starts, and runs the ticks.
                activate.Stop();
                timer.Start();
                Call(Application.OpenForms[Application.OpenForms.Count - 1], "OnActivated", EventArgs.Empty);
            };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault();
                if (form != null && act(form, ++tick))
                {
                    timer.Stop();
                    form.Close();
                }
            };
            activate.Start();
            plugin.Execute(io, false);
            activate.Dispose();
            timer.Dispose();
        }

        /// <summary>Shows the form with its monitor's guard flag already set, so Load runs and the loop does not.</summary>
        public static T Open<T>(T form, string guard) where T : Form
        {
            typeof(T).GetField(guard, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true);
            form.Show();
            return form;
        }

        public static CIO IO(string id, params string[] args)
        {
            return RunPlugin.MakeIO(id, args);
        }
    }
}
