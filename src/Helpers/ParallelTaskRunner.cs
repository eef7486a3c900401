using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

// ReSharper disable UseStringInterpolation
namespace Evvovel.Core.Helpers
{
    /// <summary>
    ///     <br />
    ///     This is a helper class designed to help in running tasks and collecting their results in parallel.
    /// </summary>
    public class ParallelTaskRunner
    {
        /// <summary>
        ///     Creates a <see cref="ParallelTaskRunner" /> instance.
        /// </summary>
        /// <param name="configuration">
        ///     (Optional) The configuration to use when running tasks in parallel. If you don't pass a
        ///     configuration one will be created with the defaults included in
        ///     <see cref="ParallelTaskRunnerConfiguration" />.
        /// </param>
        public ParallelTaskRunner(ParallelTaskRunnerConfiguration configuration = null)
        {
            Configuration = configuration ?? new ParallelTaskRunnerConfiguration();
        }

        /// <summary>
        ///     Creates a <see cref="ParallelTaskRunner" /> instance.
        ///     <br />
        ///     Useful if you don't need to customize more than the max degrees of parallelism.
        /// </summary>
        /// <param name="maxDegreeOfParallelism">The max degrees of parallelism.</param>
        public ParallelTaskRunner(int maxDegreeOfParallelism)
        {
            Configuration = new ParallelTaskRunnerConfiguration
            {
                MaxDegreeOfParallelism = maxDegreeOfParallelism
            };
        }

        /// <summary>
        ///     The configuration being used when running tasks in parallel.
        /// </summary>
        public ParallelTaskRunnerConfiguration Configuration { get; }

        /// <summary>
        ///     Executes a list of tasks in parallel and returns their results as a result list.
        /// </summary>
        /// <typeparam name="TModel">The type of models returned by the tasks ran.</typeparam>
        /// <param name="getTasks">
        ///     A list of functions that return tasks. A function your pass, instead of a task, will only run
        ///     the task once existing tasks are completed up to the
        ///     <see cref="ParallelTaskRunnerConfiguration.MaxDegreeOfParallelism" />. This allows you to start lots of tasks that
        ///     don't run until ready to do so which is a nice way to track which tasks have actually started/completed while
        ///     others haven't which can be done via the <see cref="Configuration" />
        ///     <see cref="CancellationTokenSource" />.
        /// </param>
        /// <param name="addMoreGetTasks">
        ///     (optional) A function that can optionally be configured to add more tasks as time goes.
        ///     Once the tasks have all completed once, if there are any returned tasks from this function ran, then
        ///     <see cref="GetResults{TModel}" /> is called on them to further track their results.
        /// </param>
        /// <returns>A list of result models returned in the order of the tasks ran.</returns>
        public async Task<List<TModel>> GetResults<TModel>(
            IEnumerable<Func<Task<TModel>>> getTasks,
            Func<Task<IEnumerable<Func<Task>>>> addMoreGetTasks = null
        )
        {
            var results = new List<TModel>();
            // The cast works because IEnumerable<T> is covariant and Func<Task<TModel>> converts
            // to Func<Task>. Each returned task is the same instance the factory produced, so the
            // type test below keeps every result. Faulted tasks rethrow on await here, even when
            // ThrowExceptionOnFaultedTask is false.
            var tasks = await RunTasks((IEnumerable<Func<Task>>)getTasks, addMoreGetTasks).ConfigureAwait(false);
            foreach (var task in tasks)
                if (task is Task<TModel> model)
                    results.Add(await model.ConfigureAwait(false));

            return results;
        }

        /// <summary>
        ///     Executes a list of tasks in parallel and returns their results as a result list.
        /// </summary>
        /// <param name="getTasks">
        ///     A list of functions that return tasks. A function your pass, instead of a task, will only run
        ///     the task once existing tasks are completed up to the
        ///     <see cref="ParallelTaskRunnerConfiguration.MaxDegreeOfParallelism" />. This allows you to start lots of tasks that
        ///     don't run until ready to do so which is a nice way to track which tasks have actually started/completed while
        ///     others haven't which can be done via the <see cref="Configuration" />
        ///     <see cref="CancellationTokenSource" />.
        /// </param>
        /// <param name="addMoreGetTasks">
        ///     (optional) A function that can optionally be configured to add more tasks as time goes.
        ///     Once the tasks have all completed once, if there are any returned tasks from this function ran, then
        ///     <see cref="RunTasks" /> is called on them to further track their results.
        /// </param>
        /// <returns>A list of tasks returned in the order of the tasks ran.</returns>
        public async Task<List<Task>> RunTasks(IEnumerable<Func<Task>> getTasks,
            Func<Task<IEnumerable<Func<Task>>>> addMoreGetTasks = null)
        {
            getTasks ??= Enumerable.Empty<Func<Task>>();
            var allTasksList = new List<(Task Task, Func<Task> GetTask)>();
            // When already cancelled, nothing is started, and an empty list is returned unless the
            // throw option applies.
            if (Configuration.CancellationTokenSource?.IsCancellationRequested ?? false)
            {
                // Any() enumerates getTasks once. It is enumerated again later with ToArray or
                // ToList.
                if (Configuration.ThrowExceptionOnCanceledIncomplete && getTasks.Any())
                    throw new TaskCanceledException("Task canceled but there are uncompleted tasks.");
                return new List<Task>();
            }

            int totalTaskLength;
            // Only values above 1 use the sliding window. A value of 1, 0 or a negative number
            // runs the functions strictly one after another in the branch below.
            if (Configuration.MaxDegreeOfParallelism > 1)
            {
                var taskFuncArray = getTasks.ToArray();
                var taskRetryIndexes = new List<int>();
                var counter = 0;
                var tasks = new List<Task>();
                // The first batch starts up to MaxDegreeOfParallelism functions at once.
                for (var i = 0; i < Configuration.MaxDegreeOfParallelism; i++)
                    if (i < taskFuncArray.Length)
                    {
                        var getTask = taskFuncArray.ElementAt(i);
                        var task = getTask();
                        tasks.Add(task);
                        allTasksList.Add((task, getTask));
                        counter++;
                    }

                var addedTasks = new List<Func<Task>>();
                totalTaskLength = taskFuncArray.Length + addedTasks.Count;

                // The loop continues while functions remain unstarted or tasks are still running.
                // totalTaskLength grows when addMoreGetTasks returns more functions, so the end
                // condition moves forward as work is added.
                while (counter < totalTaskLength || tasks.Any())
                {
                    // On cancellation, running tasks are left as they are and are not awaited.
                    // They are still returned in the results.
                    if (Configuration.CancellationTokenSource?.IsCancellationRequested ?? false) break;
                    if (tasks.Any())
                    {
                        // The delay task caps the wait at CheckForNewTasksInterval. Without it, no
                        // new tasks could be picked up until a running task finished, and with an
                        // empty list WhenAny would never be reached. With the default of 100 ms,
                        // addMoreGetTasks is polled at least every 100 ms while tasks run.
                        var taskList = new List<Task> { Task.Delay(Configuration.CheckForNewTasksInterval) };
                        taskList.AddRange(tasks);
                        await Task.WhenAny(taskList).ConfigureAwait(false);
                        if (!(Configuration.CancellationTokenSource?.IsCancellationRequested ?? false))
                        {
                            // Get more tasks if they were added by the caller to the collection as tasks are running
                            var newTasks = new List<Func<Task>>();
                            if (addMoreGetTasks != null)
                                newTasks = (await addMoreGetTasks().ConfigureAwait(false)).ToList();
                            if (newTasks.Any()) addedTasks.AddRange(newTasks);
                        }

                        totalTaskLength = taskFuncArray.Length + addedTasks.Count;

                        var replacedTaskList = new List<Task>();
                        foreach (var task in tasks)
                        {
                            if (!task.IsCompleted) replacedTaskList.Add(task);
                            if (task.IsFaulted && (Configuration.RetryTaskOnInvalidOperationException || Configuration.ThrowExceptionOnFaultedTask))
                                if (!(Configuration.CancellationTokenSource?.IsCancellationRequested ?? false))
                                    try
                                    {
                                        // Awaiting a faulted task rethrows its first inner
                                        // exception, and that is how the exception type is told
                                        // apart. This only happens when retry on
                                        // InvalidOperationException or throwing on faulted tasks is
                                        // enabled. Otherwise faulted tasks leave the list silently
                                        // until the final WhenAll, which only sees tasks still
                                        // running.
                                        await task.ConfigureAwait(false);
                                    }
                                    catch (InvalidOperationException) when (Configuration.RetryTaskOnInvalidOperationException)
                                    {
                                        // Tasks are matched by Task.Id, and the index points into
                                        // allTasksList, so the retried task replaces the failed
                                        // one in the same slot. Results therefore keep the order
                                        // in which the functions were started.
                                        var repeatedTaskIndex = allTasksList.FindIndex(0, m => m.Task.Id == task.Id);
                                        // Each slot is retried at most once for
                                        // InvalidOperationException. A second fault in the same
                                        // slot drops out of the running list without being
                                        // rethrown, and it stays faulted in the results.
                                        if (!taskRetryIndexes.Contains(repeatedTaskIndex))
                                        {
                                            await Task.Delay(Configuration.RetryOnInvalidOperationExceptionDelay)
                                                .ConfigureAwait(false);
                                            taskRetryIndexes.Add(repeatedTaskIndex);
                                            var (_, getTask) = allTasksList[repeatedTaskIndex];
                                            var newTask = getTask();
                                            allTasksList[repeatedTaskIndex] = (newTask, getTask);
                                            replacedTaskList.Add(newTask);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        if (Configuration.ThrowExceptionOnFaultedTask)
                                            throw;
                                    }
                        }

                        tasks = replacedTaskList;
                    }

                    if (!(Configuration.CancellationTokenSource?.IsCancellationRequested ?? false))
                    {
                        var startCounter = counter;
                        // Free slots are MaxDegreeOfParallelism minus the running count, capped by
                        // what remains unstarted. For example, with max 8, 5 running and 10 left,
                        // 3 are started. tasks grows as each one starts, so it alone is the count.
                        for (var i = 0;
                             tasks.Count < Configuration.MaxDegreeOfParallelism && i + startCounter < totalTaskLength;
                             i++)
                        {
                            // The counter indexes the original array first and then continues into
                            // addedTasks. For example, with 4 original functions, counter 6 picks
                            // addedTasks[2].
                            var getTask = counter < taskFuncArray.Length
                                ? taskFuncArray.ElementAt(counter)
                                : addedTasks.ElementAt(counter - taskFuncArray.Length);
                            var task = getTask();
                            tasks.Add(task);
                            allTasksList.Add((task, getTask));
                            counter++;
                        }
                    }

                    totalTaskLength = taskFuncArray.Length + addedTasks.Count;
                }

                if (!(Configuration.CancellationTokenSource?.IsCancellationRequested ?? false))
                    try
                    {
                        // Only tasks still in the window are awaited here. Ones that faulted
                        // earlier were already removed.
                        await Task.WhenAll(tasks).ConfigureAwait(false);
                    }
                    catch (Exception)
                    {
                        if (Configuration.ThrowExceptionOnFaultedTask)
                            throw;
                    }
            }
            else
            {
                // In sequential mode addMoreGetTasks is never called and InvalidOperationException
                // is never retried. Cancellation is only checked between tasks.
                foreach (var getTask in getTasks.ToList())
                {
                    if (Configuration.CancellationTokenSource?.IsCancellationRequested ?? false) break;
                    var task = getTask();
                    allTasksList.Add((task, getTask));
                    try
                    {
                        await task.ConfigureAwait(false);
                    }
                    catch (Exception)
                    {
                        if (Configuration.ThrowExceptionOnFaultedTask)
                            throw;
                    }
                }
            }

            var results = new List<Task>();
            foreach (var taskDetail in allTasksList) results.Add(taskDetail.Task);
            if (Configuration.NumberOfTimesToRetryFaultedTasks > 0)
            {
                var retryAttempt = 0;
                var maxDegreeOfParallelism = Configuration.MaxDegreeOfParallelism;
                while (Configuration.NumberOfTimesToRetryFaultedTasks - retryAttempt > 0)
                {
                    if (Configuration.CancellationTokenSource?.IsCancellationRequested ?? false) break;
                    retryAttempt++;
                    // When nothing is faulted, the loop still counts the attempt but does no work,
                    // so it ends after NumberOfTimesToRetryFaultedTasks passes.
                    if (results.Count(m => m.IsFaulted) > 0)
                    {
                        // The degree of parallelism is divided by the attempt number plus one and
                        // never drops below 1. For example, with 8 the first retry uses 4 and the
                        // second uses 2. The configured value is put back after the retry passes.
                        var updatedMax = Math.Max(1, (int)Math.Floor(maxDegreeOfParallelism /
                            (retryAttempt + 1.0)));
                        Configuration.MaxDegreeOfParallelism = updatedMax;
                        // The factories are passed in allTasksList order, which matches results
                        // index for index. That lets RetryFaultedTasks map each faulted task back
                        // to its factory.
                        results = await RetryFaultedTasks(results, allTasksList.Select(m => m.GetTask))
                            .ConfigureAwait(false);
                    }
                }
                Configuration.MaxDegreeOfParallelism = maxDegreeOfParallelism;
            }

            if ((Configuration.CancellationTokenSource?.IsCancellationRequested ?? false) &&
                Configuration.ThrowExceptionOnCanceledIncomplete)
            {
                // getTasks is enumerated again here, so a lazy sequence must give the same count
                // on every pass. Functions added through addMoreGetTasks are not counted in this
                // comparison.
                if (results.Count < getTasks.Count())
                    throw new TaskCanceledException("Task canceled but there are uncompleted tasks.");
                foreach (var task in results)
                    if (!task.IsCompleted && !task.IsFaulted)
                        throw new TaskCanceledException("Task canceled but there are uncompleted tasks.");
            }

            return results;
        }

        /// <summary>
        ///     Executes a list of tasks in parallel and returns them as a list of typed results (hopefully the same model type is
        ///     being returned from each task!). The tasks are run in the manner that is governed by the
        ///     <see cref="Configuration" /> and the
        ///     <see cref="ParallelTaskRunnerConfiguration.MaxDegreeOfParallelism" />.
        /// </summary>
        /// <typeparam name="TModel">The model type being returned from all the tasks ran.</typeparam>
        /// <param name="getTasks">
        ///     A list of functions that return tasks. A function your pass, instead of a task, will only run
        ///     the task once existing tasks are completed up to the
        ///     <see cref="ParallelTaskRunnerConfiguration.MaxDegreeOfParallelism" />. This allows you to start lots of tasks that
        ///     don't run until ready to do so which is a nice way to track which tasks have actually started/completed while
        ///     others haven't which can be done via the <see cref="Configuration" />
        ///     <see cref="CancellationTokenSource" />.
        /// </param>
        /// <param name="addMoreGetTasks">
        ///     (optional) A function that can optionally be configured to add more tasks as time goes.
        ///     Once the tasks have all completed once, if there are any returned tasks from this function ran, then
        ///     <see cref="GetResults{TModel}" /> is called on them to further track their results.
        /// </param>
        /// <returns>A list of tasks having the typed result models being returned.</returns>
        public async Task<List<Task<TModel>>> RunTasks<TModel>(IEnumerable<Func<Task<TModel>>> getTasks,
            Func<Task<IEnumerable<Func<Task>>>> addMoreGetTasks = null)
        {
            var typedResults = new List<Task<TModel>>();
            var tasks = await RunTasks((IEnumerable<Func<Task>>)getTasks, addMoreGetTasks)
                .ConfigureAwait(false);
            // This is a direct cast, which is valid because every task came from a
            // Func<Task<TModel>>. Retried tasks come from the same factories, so they keep the
            // type too.
            foreach (var task in tasks) typedResults.Add((Task<TModel>)task);
            return typedResults;
        }

        private async Task<List<Task>> RetryFaultedTasks(List<Task> tasks,
            IEnumerable<Func<Task>> getTasks)
        {
            // An empty or null list returns an empty list rather than the input.
            if (tasks == null || !tasks.Any()) return new List<Task>();

            var faultedTasks = new List<Func<Task>>();
            // Each pair holds the index in the retry batch and the index in the original list.
            var taskMapping = new List<Tuple<int, int>>();
            var getTasksList = getTasks.ToArray();
            var tasksList = tasks.ToArray();
            var counter = 0;
            foreach (var task in tasksList)
            {
                if (task.IsFaulted)
                {
                    taskMapping.Add(new Tuple<int, int>(faultedTasks.Count,
                        counter));
                    faultedTasks.Add(getTasksList[counter]);
                }

                counter += 1;
            }

            // The nested call uses the shared Configuration. That includes the reduced parallelism
            // and the one retry for InvalidOperationException; the retry count is zero meanwhile,
            // so the nested call does not retry again.
            var numberOfTimesToRetry = Configuration.NumberOfTimesToRetryFaultedTasks;
            Configuration.NumberOfTimesToRetryFaultedTasks = 0;
            Task[] results;
            try
            {
                results = (await RunTasks(faultedTasks).ConfigureAwait(false)).ToArray();
            }
            finally
            {
                Configuration.NumberOfTimesToRetryFaultedTasks = numberOfTimesToRetry;
            }
            // Retried tasks overwrite the faulted ones in place, which keeps the original order.
            foreach (var taskMap in taskMapping) tasksList[taskMap.Item2] = results[taskMap.Item1];
            return tasksList.ToList();
        }

        private async Task<List<Task<TModel>>> RetryFaultedTasks<TModel>(
            List<Task<TModel>> tasks,
            IEnumerable<Func<Task<TModel>>> getTasks)
        {
            tasks ??= Enumerable.Empty<Task<TModel>>().ToList();

            var typedResults = new List<Task<TModel>>();
            var taskList = new List<Task>();
            foreach (var task in tasks) taskList.Add(task);
            var results = await RetryFaultedTasks(taskList, (IEnumerable<Func<Task>>)getTasks).ConfigureAwait(false);
            foreach (var task in results) typedResults.Add((Task<TModel>)task);
            return typedResults;
        }
    }

    /// <summary>
    ///     <br />
    ///     This is a configuration helper class designed to help when running tasks in parallel using
    ///     <see cref="ParallelTaskRunner" />.
    ///     <br /><br />
    ///     The idea is to provide some simple behavior customization when running tasks in parallel. You can control the max
    ///     degree of parallelism (so you can run tasks in parallel batches if you want to do so), when to retry tasks that
    ///     threw a <see cref="InvalidOperationException" />, when to throw exceptions on faulted tasks, controlling retries
    ///     from faulted tasks, task cancellation from a <see cref="CancellationTokenSource" />, etc.
    /// </summary>
    public class ParallelTaskRunnerConfiguration
    {
        /// <summary>
        ///     <br />
        ///     Creates a <see cref="ParallelTaskRunnerConfiguration" /> instance.
        ///     <br /><br />
        ///     It comes loaded with defaults but you can customize them using this class's editable properties.
        /// </summary>
        /// <param name="cancellationTokenSource">The details controlling when to cancel a task list.</param>
        public ParallelTaskRunnerConfiguration(CancellationTokenSource cancellationTokenSource = null)
        {
            // A source is always created, so CancellationTokenSource is never null unless a caller
            // sets it to null later. The null checks elsewhere cover that case.
            CancellationTokenSource = cancellationTokenSource ?? new CancellationTokenSource();
            MaxDegreeOfParallelism = 8;
            RetryTaskOnInvalidOperationException = true;
            ThrowExceptionOnFaultedTask = true;
            // Zero turns off the retry pass after the run.
            NumberOfTimesToRetryFaultedTasks = 0;
            CheckForNewTasksInterval = TimeSpan.FromMilliseconds(100);
            RetryOnInvalidOperationExceptionDelay = TimeSpan.FromMilliseconds(10);
        }

        /// <summary>
        ///     Determines the process for cancelling task list.
        /// </summary>
        public CancellationTokenSource CancellationTokenSource { get; set; }

        /// <summary>
        ///     The interval used when checking for newly added tasks while the task list for this instance is being processed.
        /// </summary>
        public TimeSpan CheckForNewTasksInterval { get; set; }

        /// <summary>
        ///     <br />
        ///     The max degree of parallelism tasks are allowed to run at a time.
        ///     <br /><br />
        /// </summary>
        public int MaxDegreeOfParallelism { get; set; }

        /// <summary>
        ///     <br />
        ///     The number of times to retry faulted tasks when all tasks have completed once.
        ///     As each subsequent retry occurs, the <see cref="MaxDegreeOfParallelism" /> is reduced based on how many
        ///     retries have been attempted (i.e., max degree of parallelism / (number of retry attempts + 1)).
        ///     This reduction in the maximum degree of parallelism will occur for each subsequent retry of faulted tasks
        ///     until the max does down to 1 for the last retry attempt.
        ///     <br /><br />
        ///     If you disable this property then it is entirely possible you have faulted tasks that
        ///     still haven't been retried by the time the task list processing is complete.
        /// </summary>
        public int NumberOfTimesToRetryFaultedTasks { get; set; }

        /// <summary>
        ///     <br />
        ///     An extra investment in limiting <see cref="InvalidOperationException" /> via a delay.
        ///     <br /><br />
        ///     Of course if the exception is not related to time keeping then this setting won't be
        ///     able to help much.
        /// </summary>
        public TimeSpan RetryOnInvalidOperationExceptionDelay { get; set; }

        /// <summary>
        ///     <br />
        ///     Whether to retry tasks that throw an <see cref="InvalidOperationException" />.
        ///     <br /><br />
        ///     If you disable this property that doesn't mean <see cref="InvalidOperationException" />
        ///     is going to cause the task list to appear faulted unless you set
        ///     <see cref="ThrowExceptionOnFaultedTask" />. Even if
        ///     <see cref="ThrowExceptionOnFaultedTask" /> is disabled then resulting tasks
        ///     in the list returned might still have faulted.
        /// </summary>
        public bool RetryTaskOnInvalidOperationException { get; set; }

        /// <summary>
        ///     <br />
        ///     Whether to throw a <see cref="TaskCanceledException" /> exception when the task
        ///     list is supposed to be cancelled but tasks are still waiting to run or faulted.
        ///     <br /><br />
        ///     Ideally you want the task list to complete before deciding to cancel but consider if you have your tasks waiting on
        ///     other things to say receiving a
        ///     request via asynchronous TCP/IP stream. In that case maybe you want to cancel because the stream closed or some
        ///     other event. Just make sure to check the
        ///     resulting list or the exception to ensure you take corrective action.
        /// </summary>
        public bool ThrowExceptionOnCanceledIncomplete { get; set; }

        /// <summary>
        ///     <br />
        ///     Whether to throw an exception when a task faults via an exception other than
        ///     <see cref="InvalidOperationException" />
        ///     or when <see cref="RetryTaskOnInvalidOperationException" /> is false.
        ///     <br /><br />
        ///     If you think a task list can move past faulted tasks then you can leave this setting disabled and deal with faulted
        ///     tasks as part of the resulting list returned via asynchronous execution.
        /// </summary>
        public bool ThrowExceptionOnFaultedTask { get; set; }
    }
}
