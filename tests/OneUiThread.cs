using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: TestFramework("Britetec.Tests.OneUiThread", "Britetec.Tests")]

namespace Britetec.Tests
{
    /// <summary>
    /// Runs all tests on one STA thread, as the program runs its windows on one UI thread: under
    /// Mono a timer ticks and a WindowsFormsSynchronizationContext posts only on the thread that
    /// started it or made the first control, and xunit would otherwise go on on another thread
    /// after any wait. xunit's own continuations run on this thread between tests; with the
    /// context of controls not installed, none of them runs inside a test's message loop.
    /// </summary>
    public class OneUiThread : XunitTestFramework
    {
        public OneUiThread(IMessageSink messageSink) : base(messageSink)
        {
        }

        protected override ITestFrameworkExecutor CreateExecutor(AssemblyName assemblyName)
        {
            return new Executor(assemblyName, SourceInformationProvider, DiagnosticMessageSink);
        }

        private class Executor : XunitTestFrameworkExecutor
        {
            public Executor(AssemblyName assemblyName, ISourceInformationProvider sourceInformationProvider, IMessageSink diagnosticMessageSink)
                : base(assemblyName, sourceInformationProvider, diagnosticMessageSink)
            {
            }

            protected override void RunTestCases(IEnumerable<IXunitTestCase> testCases, IMessageSink executionMessageSink, ITestFrameworkExecutionOptions executionOptions)
            {
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        WindowsFormsSynchronizationContext.AutoInstall = false;
                        Queue context = new Queue();
                        SynchronizationContext.SetSynchronizationContext(context);
                        base.RunTestCases(testCases, executionMessageSink, executionOptions);
                        foreach (KeyValuePair<SendOrPostCallback, object> work in context.Work.GetConsumingEnumerable())
                            work.Key(work.Value);
                    }
                    catch (Exception e)
                    {
                        // The test host lets a thread die unseen and would wait for the run for ever
                        // (as when no X display can be opened): the run ends here, with the reason.
                        Console.Error.WriteLine(e);
                        Environment.Exit(1);
                    }
                }) { IsBackground = true, Name = "Tests' UI thread" };
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }
        }

        /// <summary>
        /// Runs what is posted on the thread that takes Work, until the run's async operation ends.
        /// </summary>
        private class Queue : SynchronizationContext
        {
            public readonly BlockingCollection<KeyValuePair<SendOrPostCallback, object>> Work = new BlockingCollection<KeyValuePair<SendOrPostCallback, object>>();
            private int m_operations;

            public override void Post(SendOrPostCallback d, object state)
            {
                if (!Work.IsAddingCompleted)
                    Work.Add(new KeyValuePair<SendOrPostCallback, object>(d, state));
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }

            public override void OperationStarted()
            {
                Interlocked.Increment(ref m_operations);
            }

            public override void OperationCompleted()
            {
                if (Interlocked.Decrement(ref m_operations) == 0)
                    Work.CompleteAdding();
            }
        }
    }
}
