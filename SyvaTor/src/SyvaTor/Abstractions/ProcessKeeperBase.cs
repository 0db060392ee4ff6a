/*
 * Ties an object's lifetime to an external process. Once associated, the process exiting writes a
 * trace entry and disposes this object. Disposing this object first unhooks the Exited handler and
 * kills the process if it is still running. The exit description built when the process ends is
 * kept, so later ThrowIfDisposed calls report why the object is gone.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using PluginInterface;
using SyvaTor.Interfaces.Shared;

namespace SyvaTor.Abstractions
{
    public abstract class ProcessKeeperBase : DisposeNotifiableBase, IProcessKeeper
    {
        private const uint ExitCodeTerminated = 1u;
        private const uint ExitCodeAbort = 3u;
        private const uint ExitCodeCrash = 255u;
        private const uint ExitCodeFatalAppExit = 1073741845u;
        private const uint ExitCodeBufferOverrun = 3221226505u;
        private const uint ExitCodeHang = 3489660927u;
        private const string UnknownExitCodeMessage = "Unknown exit code.";
        private const string TerminatedMessage = "Terminated by a process manager (taskmgr.exe, Process Explorer, etc.)";
        private const string AbortMessage = "Abort was called.";
        private const string CrashMessage = "Application crashed.";
        private const string FatalAppExitMessage = "Fatal application error.";
        private const string BufferOverrunMessage = "Buffer overrun.";
        private const string HangMessage = "Application closed because of hangs state.";

        private string _exitMessage;
        private Process _associatedProcess;
        public Process AssociatedProcess
        {
            get => _associatedProcess;
            private set => _associatedProcess = value;
        }

        /// <summary>
        /// Passing the already associated process does nothing; switching to another one detaches
        /// the handler from the previous process first.
        /// </summary>
        protected virtual void AssociateWithProcess(Process process)
        {
            if (process is null)
                throw new ArgumentNullException(nameof(process));
            if (AssociatedProcess == process)
                return;

            if (AssociatedProcess != null)
                AssociatedProcess.Exited -= ProcessCompletedEventHandler;

            AssociatedProcess = process;

            // A process that has already exited will not raise Exited, so completion is handled at
            // once; otherwise EnableRaisingEvents must be set for Exited to fire at all.
            if (AssociatedProcess.HasExited)
                ProcessCompletedEventHandler(AssociatedProcess, EventArgs.Empty);
            else
            {
                AssociatedProcess.Exited += ProcessCompletedEventHandler;
                AssociatedProcess.EnableRaisingEvents = true;
            }
        }

        private void ProcessCompletedEventHandler(object o, EventArgs eventArgs)
        {
            var process = AssociatedProcess;
            if (process is null)
                return;
            if (process.ExitCode != 0)
                _exitMessage = string.Format("ID: {0}, {1}", process.Id, ExitCodeToString(process.ExitCode));
            else
                _exitMessage = string.Format("ID: {0}", process.Id);

            TraceManager.Instance.WriteInfo("[ProcessKeeperBase]", TracingLevel.HIGH, "Print process is completed", _exitMessage);

            Dispose();
        }

        /// <summary>
        /// The code is cast to uint so negative exit codes match the large unsigned constants; the
        /// printed value is the raw int as eight hex digits, so 3 gives "Exit code: 00000003;
        /// Reason: Abort was called."
        /// </summary>
        private static string ExitCodeToString(int exitCode)
        {
            uint  temp           = (uint) exitCode;
            string reasonMessage = null;
            switch (temp)
            {
                case ExitCodeTerminated:
                    reasonMessage = TerminatedMessage;
                    break;
                case ExitCodeAbort:
                    reasonMessage = AbortMessage;
                    break;
                case ExitCodeCrash:
                    reasonMessage = CrashMessage;
                    break;
                case ExitCodeFatalAppExit:
                    reasonMessage = FatalAppExitMessage;
                    break;
                case ExitCodeBufferOverrun:
                    reasonMessage = BufferOverrunMessage;
                    break;
                case ExitCodeHang:
                    reasonMessage = HangMessage;
                    break;
                default:
                    reasonMessage = UnknownExitCodeMessage;
                    break;
            }

            return "Exit code: " + exitCode.ToString("X8") + "; Reason: " + reasonMessage;
        }

        protected virtual void KillProcess()
        {
            AssociatedProcess.Kill();
        }

        protected override void BeforeDispose(bool manual)
        {
            var process = AssociatedProcess;
            if (process != null)
            {
                // Unhooked first so that killing the process here does not re-enter the completion
                // handler and call Dispose again.
                process.Exited -= ProcessCompletedEventHandler;
                if (!process.HasExited)
                {
                    // A failed kill is only written to Trace, so disposal still completes and the
                    // process reference is cleared.
                    try
                    {
                        KillProcess();
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(e.Message);
                        Trace.WriteLine(e.StackTrace);
                    }
                }
                AssociatedProcess = null;
            }
            
            base.BeforeDispose(manual);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void ThrowIfDisposed()
        {
            if (!IsDisposed)
                return;
            // Falls back to a generic message when the object was disposed without the completion
            // handler having recorded an exit description.
            string message = _exitMessage;
            if (message is null)
                message = "The print process terminated.";
            throw new ObjectDisposedException("Print process", message);
        }
    }
}
