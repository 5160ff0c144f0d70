/*
 * Null-checked helpers for raising events: each calls the handler only when it is not null, and
 * the first overload passes EventArgs.Empty. The delegate is passed by value, so the check and the
 * call use the same handler even if subscriptions change in between.
 */
using System;

namespace Sellario
{
    public static class EventUtil
    {
        public static void Invoke(EventHandler eventHandler, object sender)
        {
            if (eventHandler != null)
            {
                eventHandler(sender, EventArgs.Empty);
            }
        }
        public static void Invoke(EventHandler eventHandler, object sender, EventArgs e)
        {
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }

        public static void Invoke<T>(EventHandler<EventArgs<T>> eventHandler, object sender, EventArgs<T> e)
        {
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }
    }
}
