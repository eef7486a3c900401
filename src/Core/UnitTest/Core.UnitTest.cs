using System;
using System.Threading;
using System.Threading.Tasks;

namespace Core.UnitTest
{
    /// <summary>
    /// Runs tests asynchronously using an optionally shared resource. The semaphore ensures
    /// that the locking occurs across instances such that the shared resource (e.g., a Context
    /// object) can be used between tests safely.
    /// </summary>
    public class TestRunner
    {
        /// <summary>
        /// Static, so one lock is shared by every TestRunner instance: only one Run holds the
        /// shared resource at a time across all runners in the process.
        /// </summary>
        private static SemaphoreSlim testLock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// No initializer or finalizer is used.
        /// </summary>
        public TestRunner()
        {
        }

        /// <summary>
        /// Allows for Asynchronous initializer and finalizers
        /// </summary>
        public TestRunner(Func<Task> testInitialize, Func<Task> testFinalize)
        {
            this.TestInitializeAsync = testInitialize;
            this.TestFinalizeAsync = testFinalize;
        }

        /// <summary>
        /// Simplifies things so that you don't need to understand the
        /// Task/Func nuances when using synchronous methods
        /// </summary>
        /// <param name="testInitialize"></param>
        /// <param name="testFinalize"></param>
        public TestRunner(Action testInitialize, Action testFinalize)
        {
            if (testInitialize != null)
            {
                // The await finishes at once, so the action still runs synchronously and any
                // exception it throws surfaces through the returned task. A null action leaves the
                // property null, and that step is then skipped.
                this.TestInitializeAsync = async () =>
                {
                    await Task.CompletedTask;
                    testInitialize();
                };
            }

            if (testFinalize != null)
            {
                this.TestFinalizeAsync = async () =>
                {
                    await Task.CompletedTask;
                    testFinalize();
                };
            }
        }

        /// <summary>
        /// Stores the logic used to initialize the shared item.
        /// </summary>
        public Func<Task> TestInitializeAsync { get; set; }

        /// <summary>
        /// Stores the logic for the close code
        /// </summary>
        public Func<Task> TestFinalizeAsync { get; set; }

        /// <summary>
        /// Runs the initialization, test, then relaease in a synchronized
        /// fashion based on the parameters passed to the constructor
        /// </summary>
        /// <param name="test">The test code that will run.</param>
        public Task Run(Action test)
        {
            // Wrapped the same way so both overloads share one locking path.
            Func<Task> testTask = async () =>
            {
                await Task.CompletedTask;
                test();
            };

            return this.Run(testTask);
        }

        /// <summary>
        /// Runs the initialization, test, then relaease in a synchronized
        /// fashion based on the parameters passed to the constructor
        /// </summary>
        /// <param name="test">The test code that will run.</param>
        public async Task Run(Func<Task> test)
        {
            try
            {
                // Initialize runs only after the lock is held, so it never overlaps another
                // runner's test or finalize.
                await testLock.WaitAsync();

                if (this.TestInitializeAsync != null)
                {
                    await this.TestInitializeAsync();
                }

                await test();
            }
            finally
            {
                var released = false;

                // Finalize runs even when initialize or the test throws; an exception from
                // finalize replaces the test's exception once the lock is freed.
                if (this.TestFinalizeAsync != null)
                {
                    try
                    {
                        // first, try to finalize.
                        await this.TestFinalizeAsync();

                        // while we know that the close will finish since we awaited for it
                        // the Release() might still move into the catch handler, so we want
                        // to mark it as totally done.
                        testLock.Release();
                        released = true;
                    }
                    catch (Exception)
                    {
                        // Make sure we don't miss a release request when testing the
                        // soon to be released test code.
                        if (!released)
                            testLock.Release();

                        // The lock is freed before rethrowing so that later tests are not blocked.
                        throw;
                    }
                }
                else
                {
                    testLock.Release();
                }
            }
        }
    }
}
