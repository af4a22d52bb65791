using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>Drives the dialogs that a call shows, from a timer in the dialog's own message loop.</summary>
    public abstract class Dialogs
    {
        /// <summary>Runs call while a timer plays the steps, one a tick, on the form opened last (a step
        /// that fails, e.g. as its dialog is not open yet, is tried again on the next tick); after them,
        /// or after 100 ticks, it closes every open form. A step that opens a dialog runs through
        /// BeginInvoke, so that the ticks go on in the dialog's loop.</summary>
        protected static T Drive<T>(Func<T> call, params Action<Form>[] steps)
        {
            int next = 0, ticks = 0;
            Exception error = null;
            T result;
            using (Timer timer = new Timer { Interval = 150 })
            {
                timer.Tick += delegate
                {
                    List<Form> open = Application.OpenForms.Cast<Form>().ToList();
                    if (open.Count == 0) return;
                    if (next == steps.Length || ++ticks > 100)
                    {
                        open[open.Count - 1].Close();
                        return;
                    }
                    try
                    {
                        steps[next](open[open.Count - 1]);
                        next++;
                        error = null;
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                };
                timer.Start();
                result = call();
            }
            Assert.Null(error);
            Assert.Equal(steps.Length, next);
            Assert.Empty(Application.OpenForms);
            return result;
        }

        protected static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }
    }
}
