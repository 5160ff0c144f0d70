using System.Windows.Forms;

namespace Sellario.IdentificationDevices.Microdynamics.F10
{
    /// <summary>
    /// The result of a terminal task run on F10ManagerForm's worker thread. FinishTask, when set,
    /// runs afterwards on the UI thread.
    /// </summary>
    sealed class ReaderReturnValue
    {
        private string message;
        private bool error;
        private object returnValue;
        private MethodInvoker finishTask;

        public string Message
        {
            get { return this.message; }
            set { this.message = value; }
        }
        public bool Error
        {
            get { return this.error; }
            set { this.error = value; }
        }
        public object ReturnValue
        {
            get { return this.returnValue; }
            set { this.returnValue = value; }
        }
        public MethodInvoker FinishTask
        {
            get { return this.finishTask; }
            set { this.finishTask = value; }
        }
    }
}
