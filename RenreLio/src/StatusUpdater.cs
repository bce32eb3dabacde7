using System.ComponentModel;

namespace RenreLio
{
    // Data property for the INotifyPropertyChanged interface to use.
    public class StatusUpdater : INotifyPropertyChanged
    {
        // Initialize with the default status text.
        private string _assemblyName = "Updating files.....";
        /// <summary>
        /// Bindings find this by name, so a rename must also change the string in
        /// PropertyChangedEventArgs.
        /// </summary>
        public string AssemblyName
        {
            get
            {
                return _assemblyName;
            }

            set
            {
                _assemblyName = value;
                // Raised on every assignment, even an unchanged value, so bound views always
                // refresh.
                FirePropertyChanges();
            }
        }

        // Declare the event.
        public event PropertyChangedEventHandler PropertyChanged;

        // Private method raises the event by invoking
        // the delegates.
        private void FirePropertyChanges()
        {
            // If invocation list not empty, fire the event.
            if (PropertyChanged != null)
                PropertyChanged(this,
                    new PropertyChangedEventArgs("AssemblyName"));
        }
    }
}
