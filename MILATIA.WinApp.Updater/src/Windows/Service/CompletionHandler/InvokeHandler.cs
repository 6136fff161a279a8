using System.Management;



namespace MILATIA.Windows.Service.CompletionHandler
{
    /// <summary>
    /// Collects the result of an asynchronous WMI call. Done is attached as the ObjectReady
    /// handler, and callers poll IsComplete before reading ReturnObject.
    /// </summary>
    public class InvokeHandler
    {
        bool isComplete = false;

        ManagementBaseObject returnObject;


        /// <summary>
        /// The flag is set before the object is stored, so a poller on another thread can see
        /// IsComplete true while ReturnObject is still null.
        /// </summary>
        public void Done(object sender, ObjectReadyEventArgs e)
        {
            // Set Flag;
            isComplete = true;

            returnObject = e.NewObject;
        }


        public bool IsComplete
        {
            get
            {
                return isComplete;
            }
        }


        public ManagementBaseObject ReturnObject
        {
            get
            {
                return returnObject;
            }
        }

    }
}
