/*
 * Queries and starts Windows services on the local machine through WMI in root\cimv2.
 * getServiceCollection runs a WQL query and returns the matching Win32_Service objects.
 * StartService calls their StartService method asynchronously and polls a completion handler for
 * the result, while ServiceActiv reads the Started property. Both record the last known action in
 * ServiceAction. Each of their failures logs the general error code, shows the exception unless
 * NoMessage is set, and rethrows it wrapped in ApplicationException.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.Management;
using System.Threading;

using MILATIA.Windows.Service;
using MILATIA.Windows.Updater;

namespace MILATIA.WinApp.Updater
{
    class WindowsService
    {
        /// <summary>
        /// Holds the last action seen or performed, "StartService" or "StopService"; it starts
        /// empty.
        /// </summary>
        private string stringServiceAction="";

        [VersionControl("2006-03-28",EDeveloper.PelveZo, EChanges.Added, "Added")]
        private ManagementObjectCollection getServiceCollection(string stringQuery)
    {  
        // Variables
        ManagementObjectSearcher searcher;
        ManagementObjectCollection services = null;
        ObjectQuery qo;

        // Discovery options
        string strMachine = "localhost";
        ConnectionOptions objConnectionOptions = new ConnectionOptions();
        ManagementScope discoveryScope = new ManagementScope(@"\\" + strMachine + "\\root\\cimv2");
        qo = new ObjectQuery(stringQuery);
        searcher = new ManagementObjectSearcher(discoveryScope, qo); 
        try
        {
            // The query runs at this call, so connection or query errors surface here, are logged
            // and are rethrown.
            services = searcher.Get();
        }
        catch (Exception ex)
        {
            FormMain._UpdateTxt.WriteEntryToLogFile(Program._ArgApp.Path, (int)EUpdaterStatus.AllgemeinerFehler);
            if (!Program._ArgApp.NoMessage) MessageBox.Show("Error: " + ex);
            throw new ApplicationException(ex.Message, ex); 
        }
        return services;
    }

        /// <summary>
        /// Makes a value usable inside a single-quoted WQL string by doubling backslashes and
        /// escaping quotes, e.g. my'svc becomes my\'svc; null is passed through unchanged.
        /// </summary>
        private static string EscapeWqlValue(string value)
        {
            if (value == null) return value;
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        [VersionControl("2006-03-28",EDeveloper.PelveZo, EChanges.Added, "Added")]
        private string ServiceAction
        {
            get
            {
                return stringServiceAction;
            }
            set
            {
                stringServiceAction = value;
            }
        }

        [VersionControl("2006-03-28",EDeveloper.PelveZo, EChanges.Added, "Added")]
        public bool StartService(string ServiceName)
        {
            ManagementObjectCollection services;
            bool blStartService = false;
            try
            {
                ManagementOperationObserver observer = new ManagementOperationObserver();
                          
                MILATIA.Windows.Service.CompletionHandler.InvokeHandler completionHandler = new MILATIA.Windows.Service.CompletionHandler.InvokeHandler();
                
                // The observer raises ObjectReady when the asynchronous call delivers its result
                // object, and completionHandler.Done records it.
                observer.ObjectReady += new ObjectReadyEventHandler(completionHandler.Done);
                
                services = getServiceCollection("Select * from Win32_Service Where Name = '"+EscapeWqlValue(ServiceName)+"'");
                foreach (ManagementObject service in services)
                {
                    // Each call is asynchronous and returns at once; Windows service names are
                    // unique, so at most one service matches the filter.
                    service.InvokeMethod(observer, "StartService", null);
                }
                int i = 0;
                // Polls every 500 ms; after 11 sleeps (about 5.5 s) i exceeds 10 and the wait
                // gives up, leaving the result check below to decide.
                while (!completionHandler.IsComplete)
                {
                    if (i>10)
                    {
                        if (!Program._ArgApp.NoMessage) MessageBox.Show("Terminate process timed out.", "Terminate Process Status");
                        break;
                    }
                    Thread.Sleep(500);
                    ++i;
                }
                // Only a returned object whose returnValue is 0 counts as started; a timeout or
                // any other code returns false and sets FormMain._UpdateError.
                if (completionHandler.ReturnObject != null && completionHandler.ReturnObject.Properties["returnValue"].Value.ToString() == "0")
                {
                    ServiceAction = "StartService";
                    blStartService = true;
                }
                else
                {
                    blStartService = false;
                    FormMain._UpdateError = true;
                }


            }
            catch (Exception ex)
            {
                FormMain._UpdateTxt.WriteEntryToLogFile(Program._ArgApp.Path, (int)EUpdaterStatus.AllgemeinerFehler);
                if (!Program._ArgApp.NoMessage) MessageBox.Show("Error: " + ex);
                throw new ApplicationException(ex.Message, ex);
            }


            return blStartService;
        }

        [VersionControl("2006-03-28",EDeveloper.PelveZo, EChanges.Added, "Added")]
        public bool ServiceActiv(string ServiceName)
        {
            bool blServiceActive = false;
            try
            {
                // All services are fetched and then filtered by an exact, case-sensitive name
                // comparison; an unknown name leaves the result false and ServiceAction unchanged.
                ManagementObjectCollection services = getServiceCollection(@"SELECT * FROM Win32_Service");
                
                foreach (ManagementObject service in services)
                {
                    string name = service["Name"].ToString();
                    if (name == ServiceName)
                    {
                        // Started arrives boxed as object, and Equals(true) compares the boolean
                        // value rather than the reference.
                        if (service["Started"].Equals(true))
                        {
                            ServiceAction = "StartService";
                            blServiceActive = true;
                        }
                        else
                        {
                            ServiceAction = "StopService";
                            blServiceActive = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FormMain._UpdateTxt.WriteEntryToLogFile(Program._ArgApp.Path, (int)EUpdaterStatus.AllgemeinerFehler);
                if (!Program._ArgApp.NoMessage) MessageBox.Show("Error: " + ex);
                throw new ApplicationException(ex.Message, ex);
            }

            return blServiceActive;
        }
        
    }
}
