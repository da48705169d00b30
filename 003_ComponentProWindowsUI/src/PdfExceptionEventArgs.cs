/*
 * Carries the exception given to its constructor as event data; inheriting CancelEventArgs also
 * gives handlers a writable Cancel flag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ComponentPro.Windows.UI
{
    public class PdfExceptionEventArgs : CancelEventArgs
    {
        private Exception _exception;

        public PdfExceptionEventArgs(Exception exception)
        {
            _exception = exception;
        }

        public Exception Exception
        {
            get { return _exception; }
        }
    }
}
