/*
 * Defines WaitingWindow, owned by the application's main window, which runs a given action off the
 * UI thread, shows the action's name through its own Action property and closes when the action
 * returns.
 */
using System;
using System.ComponentModel;
using System.Windows;

using Microsoft.Windows.Controls.Ribbon;

using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Command;

using MetaVideoEditorEvolved.Messages;


namespace MetaVideoEditorEvolved
{
    public partial class WaitingWindow : Window, INotifyPropertyChanged
    {
        private String action;
        public String Action
        {
            get { return action; }
            set
            {
                action = value;
                OnPropertyChanged("Action");
            }
        }

        public WaitingWindow()
            : base()
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
        }

        public WaitingWindow(Action action, String actionName)
            :this()
        {
            // Writes the field, which raises no change notification; DataContext is only set in
            // Loaded, so bindings read the name then.
            this.action = actionName;
            this.Loaded += (o, args) =>
            {
                this.DataContext = this;
                // BeginInvoke runs the action on a pool thread, and Close goes back through the
                // window's Dispatcher.
                Action worker = () => { action(); this.Dispatcher.Invoke(() => { Close(); }); };
                worker.BeginInvoke(null,null);
            };
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
