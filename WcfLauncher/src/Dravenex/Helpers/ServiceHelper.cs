using System;
using System.Diagnostics;
using System.ServiceProcess;

namespace Dravenex.Helpers
{
    /// <summary>
    /// Queries and drives the label printing service through the service control manager. A
    /// service that can't be queried (not installed, no SCM) is neither started nor stopped.
    /// </summary>
    internal static class ServiceHelper
    {
        public static ServiceControllerStatus GetServiceStatus()
        {
            using (var controller = new ServiceController(Product.ServiceName))
                return controller.Status;
        }

        public static bool IsServiceStarted()
        {
            return HasStatus(ServiceControllerStatus.Running);
        }

        public static bool IsServiceStopped()
        {
            return HasStatus(ServiceControllerStatus.Stopped);
        }

        /// <summary>
        /// Starts the service and waits up to timeoutSeconds for it to run; true when it runs.
        /// </summary>
        public static bool StartService(string productName, int timeoutSeconds)
        {
            try
            {
                using (var controller = new ServiceController(Product.ServiceName))
                {
                    if (controller.Status != ServiceControllerStatus.Running && controller.Status != ServiceControllerStatus.StartPending)
                        controller.Start();
                    controller.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(timeoutSeconds));
                    return controller.Status == ServiceControllerStatus.Running;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("{0}: {1}", productName, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Stops the service and waits up to 60 s for it; true when it is stopped.
        /// </summary>
        public static bool ServiceStop()
        {
            try
            {
                using (var controller = new ServiceController(Product.ServiceName))
                {
                    if (controller.Status != ServiceControllerStatus.Stopped && controller.Status != ServiceControllerStatus.StopPending)
                        controller.Stop();
                    controller.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(60));
                    return controller.Status == ServiceControllerStatus.Stopped;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning(ex.Message);
                return false;
            }
        }

        private static bool HasStatus(ServiceControllerStatus status)
        {
            try
            {
                return GetServiceStatus() == status;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
