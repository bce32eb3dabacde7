/*
 * Adds a Refresh extension that makes a WPF element's dispatcher process its queued work up to
 * Render priority, so layout and drawing happen before the caller continues.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace RenreLio
{
    public static class ExtensionMethods
    {
        private static Action EmptyDelegate = delegate() { };

        public static void Refresh(this UIElement uiElement)
        {
            try
            {
                // Invoke blocks until this empty delegate runs at Render priority, and by then
                // higher-priority queued work has been handled; any failure is logged and not
                // rethrown.
                uiElement.Dispatcher.Invoke(DispatcherPriority.Render, EmptyDelegate);
            }
            catch (Exception exc)
            {
                Logging.WriteToLog(LogType.ERROR, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, exc.Message);

            }
        }
    }
}
