/*
 * Base for UI controllers: constructing an instance starts the virtual Initialize on a background
 * task and, when that task ends, raises InitializationCompleted once with any exception Initialize
 * threw, then drops every handler. Subclasses must report IsValid and ErrorMessage, and they raise
 * PropertyChanged through OnPropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace AkteImporter.UI.Base
{
    public abstract class Controller : IController, INotifyPropertyChanged
    {
        public event AsyncCompletedEventHandler InitializationCompleted;
        public event PropertyChangedEventHandler PropertyChanged;

        protected Controller ()
        {
            // Initialize is started from the base constructor, so an override may run before the
            // derived constructor body has finished.
            var initAsync = new Task(
                () =>
                {
                    Initialize();
                }
            );

            initAsync.ContinueWith(
                (result) =>
                {
                    InitializationCompletedCallback(result);
                }
            );
            initAsync.Start();

            // The task is disposed only if it has already finished by this point.
            if (initAsync.IsCompleted)
            {
                initAsync.Dispose();
            }
        }

        public abstract bool IsValid { get; }
        public abstract string ErrorMessage { get; set; }

        protected virtual void Initialize()
        {
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        void InitializationCompletedCallback(IAsyncResult result)
        {
            if (InitializationCompleted != null)
            {
                InitializationCompleted(
                    this, 
                    new AsyncCompletedEventArgs (
                        ((Task)result).Exception?.InnerException, 
                        !result.IsCompleted, 
                        result.AsyncState
                   )
                );

                // Clearing the event lets the handlers it held be released after they run.
                InitializationCompleted = null;
            }
        }
    }
}
