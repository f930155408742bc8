using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the windows that a call opens, as a user would: each step acts on the newest window
/// once it is another than the one the step before acted on.
/// </summary>
internal static class UI
{
    /// <returns>The windows that are still open when start returns.</returns>
    public static Form[] Run(Action start, params Action<Form>[] steps)
    {
        HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
        Form last = null;
        bool busy = false;
        Exception failure = null;
        Stopwatch watch = Stopwatch.StartNew();
        Action closeNew = () =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f)).Reverse().ToList())
                form.Close();
        };
        using (Timer timer = new Timer { Interval = 30 })
        {
            timer.Tick += delegate
            {
                if (failure == null && watch.Elapsed > TimeSpan.FromSeconds(30))
                {
                    failure = new TimeoutException(queue.Count + " steps were not reached");
                    closeNew();
                }
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !before.Contains(f));
                if (busy || queue.Count == 0 || failure != null || top == null || top == last)
                    return;
                busy = true;
                Action<Form> step = queue.Dequeue();
                top.BeginInvoke((Action)delegate
                {
                    busy = false;
                    last = top;
                    try
                    {
                        step(top);
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                        closeNew();
                    }
                });
            };
            timer.Start();
            try
            {
                start();
            }
            catch
            {
                closeNew();
                throw;
            }
            finally
            {
                timer.Stop();
            }
        }
        if (failure != null)
            throw new Exception("A step failed", failure);
        Assert.Empty(queue);
        return Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f)).ToArray();
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true).Single();
    }

    /// <summary>
    /// Clicks the button with this text, as a message box or dialog shows it.
    /// </summary>
    public static void Click(Form form, string text)
    {
        Control[] all = form.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).ToArray();
        all.OfType<Button>().Single(b => b.Visible && b.Text.Replace("&", "") == text).PerformClick();
    }

    /// <summary>
    /// The text of a message box: Mono's keeps it in a field of its own.
    /// </summary>
    public static string MessageText(Form box)
    {
        return (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
    }
}
