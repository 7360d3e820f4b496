using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AkteImporter.Tests
{
    /// <summary>
    /// Answers the modal dialogs that the code under test shows on this thread: a timer running in
    /// the dialog's message loop hands each modal form to the given answer.
    /// </summary>
    internal sealed class DialogBeantworter : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 50 };

        public List<string> Titel { get; } = new List<string>();

        public DialogBeantworter(Action<Form> antwort)
        {
            _timer.Tick += (sender, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    Titel.Add(form.Text);
                    antwort(form);
                }
            };
            _timer.Start();
        }

        /// <summary>
        /// Closes every modal dialog with the given result.
        /// </summary>
        public static DialogBeantworter Mit(DialogResult ergebnis)
        {
            return new DialogBeantworter(form => form.DialogResult = ergebnis);
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
