namespace AkteImporter.Modules
{
    /// <summary>
    /// Rückgabeergebnis
    /// </summary>
    public class ConvertResult
    {
        /// <summary>
        /// Fehlerinformationen zu dem Vorgang
        /// 
        /// Wenn null, dann sind keine Fehler aufgetreten.
        /// </summary>
        public ConvertErrorInfo ErrorInfo { get; private set; }

        /// <summary>
        /// gibt an ob der Vorgang fehlerhaft ist
        /// </summary>
        public bool HasError
        {
            get
            {
                if (ErrorInfo == null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Pfad der zu importierenden Datei
        /// </summary>
        public string DestinationFilePath { get; private set; }

        /// <summary>
        /// Anzahl der doppelten Datensätze
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// Erstellt neue Rückgabeobjekt ohne Fehler
        /// </summary>
        /// <param name="path">Pfad zu der Datei die exportiert werden soll</param>
        public ConvertResult(string path)
        {
            Count = 0;
            DestinationFilePath = path;
            ErrorInfo = null;
        }

        /// <summary>
        /// Erstellt neue Rückgabeobjekt mit Fehlerbeschreibung
        /// </summary>
        /// <param name="destPath">Pfad zu der Datei die exportiert werden soll</param>
        /// <param name="message">Fehlermeldung</param>
        /// <param name="line">Zeile, bei der der Fehler auftrat</param>
        /// <param name="columnName">Spaltenname, bei der der Fehler auftrat</param>
        /// <param name="errorValue">Fehlerwert</param>
        public ConvertResult(string destPath, string message, int line, string columnName, string errorValue)
        {
            Count = 0;
            ErrorInfo = new ConvertErrorInfo(message, line, columnName, errorValue);
            DestinationFilePath = destPath;
        }

        /// <summary>
        /// Erstellt neue Rückgabeobjekt mit Fehlerbeschreibung
        /// </summary>
        /// <param name="destPath">Pfad zu der Datei die exportiert werden soll</param>
        /// <param name="message">Fehlermeldung</param>
        public ConvertResult(string destPath, string message)
        {
            Count = 0;
            ErrorInfo = new ConvertErrorInfo(message);
            DestinationFilePath = destPath;
        }

        /// <summary>
        /// Erstellt neue Rückgabeobjekt mit Fehlerbeschreibung
        /// </summary>
        /// <param name="destPath">Pfad zu der Datei die exportiert werden soll</param>
        /// <param name="message">Fehlermeldung</param>
        /// <param name="count">Anzahl Mehrfacher Datensätze</param>
        public ConvertResult(string destPath, string message, int count)
        {
            Count = count;
            ErrorInfo = new ConvertErrorInfo(message);
            DestinationFilePath = destPath;
        }

        /// <summary>
        /// Enthält die Informationen zu einem Fehler, der während der Konvertierung 
        /// aufgetreten ist
        /// </summary>
        public class ConvertErrorInfo
        {
            /// <summary>
            /// Gibt die Fehlermeldung an
            /// </summary>
            public string Message { get; private set; }

            /// <summary>
            /// Zeile bei der der Fehler auftrat
            /// </summary>
            public int Line { get; private set; }

            /// <summary>
            /// Spalte in der der Fehler auftrat
            /// </summary>
            public string Column { get; private set; }

            /// <summary>
            /// Fehlerwert
            /// </summary>
            public string ErrorValue { get; private set; }

            /// <summary>
            /// Erstellt ein Fehlerobjekt
            /// </summary>
            /// <param name="message">Fehlerbeschreibung</param>
            /// <param name="line">Zeile in der der Fehler auftrat</param>
            /// <param name="columnName">Spalte in der der Fehler auftrat</param>
            public ConvertErrorInfo(string message, int line, string columnName, string errorValue)
            {
                Message = message;
                Line = line;
                Column = columnName;
                ErrorValue = errorValue;
            }

            /// <summary>
            /// Erstellt ein Fehlerobjekt
            /// </summary>
            /// <param name="message">Fehlerbeschreibung</param>
            public ConvertErrorInfo(string message)
            {
                Message = message;
            }
        }
    }
}
