/*
 * Initialises MVVM Light's DispatcherHelper before any instance exists and, once started, traces
 * any unhandled UI-thread exception and shuts down.
 */
using System;
using System.Windows;
using System.Windows.Threading;

using MetaVideoEditorEvolved.Helper;

using GalaSoft.MvvmLight.Threading;


namespace MetaVideoEditorEvolved
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            this.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(App_DispatcherUnhandledException);
        }

        static App()
        {
            // Runs before the startup window is created, so DispatcherHelper captures this
            // thread's dispatcher first.
            DispatcherHelper.Initialize();
        }

        private static void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            Tracer.TracerInstance.TraceError("Error in mvve", e.Exception);
            Application.Current.Shutdown();
        }
    }
}
