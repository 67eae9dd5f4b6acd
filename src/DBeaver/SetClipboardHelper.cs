using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace DBeaver
{
    /// <summary>
    /// Puts data on the clipboard from an STA thread (the clipboard needs one) and waits for it;
    /// an error on that thread is thrown to the caller of Go.
    /// </summary>
    public class SetClipboardHelper
    {
        private readonly string format;
        private readonly object data;

        public SetClipboardHelper(string format, object data)
        {
            this.format = format;
            this.data = data;
        }

        public void Go()
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { Clipboard.SetData(format, data); }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }
    }
}
