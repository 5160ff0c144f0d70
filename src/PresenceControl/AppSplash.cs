/*
 * Shows a single splash form and closes it two seconds later using a WinForms timer. That timer
 * ticks on the UI thread, so it needs a running message loop. On the tick the timer stops, the
 * form and timer are disposed, and the field is set to null so a later Show creates a fresh form.
 */
using System;
using System.Windows.Forms;

namespace Sellario.PresenceControl
{
    public static class AppSplash
    {
        static Splash splashForm;
        static Timer timer;

        public static void Show()
        {
            if (splashForm == null)
            {
                splashForm = new Splash();
            }
            splashForm.Show();
            Close();
        }

        private static void Close()
        {
            timer = new Timer();
            timer.Tick += new EventHandler(timer_Tick);
            timer.Interval = 2000;
            timer.Start();
        }

        static void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            splashForm.Close();
            
            splashForm.Dispose();
            splashForm = null;
            timer.Dispose();
        }
    }
}
