/*
 * Exercises a set of core helpers: a parallel task runner with a concurrency cap, retries and a
 * callback that adds work, a test runner that lets only one test run at a time across instances,
 * JSON backing for EF properties, reflection lookups and invocation, id and random-string
 * generation, version index ordering, and file system helpers. Each test builds small inputs,
 * calls the helper and asserts what comes out. Only the file test touches shared disk state, and
 * it removes its folder in a finally block.
 */
using System.Linq.Expressions;
using Core.UnitTest;
using Evvovel.Core.Helpers;
using FluentValidation;

namespace Evvovel.Core.Tests;

public class GeneralHelperTests
{
    [Fact]
    public async Task ParallelTaskRunner_RunsWithinCap_AddsWork_RetriesInvalidOperation()
    {
        // running counts work in flight, mostRunning records its peak, and calls counts the
        // attempts of value 1 so that only its first attempt throws.
        int running = 0, mostRunning = 0, calls = 0;
        Func<Task<int>> Work(int value) => async () =>
        {
            // The peak is taken from the count after incrementing, so it reflects how many started
            // together; with a cap of 2 it must reach 2 and no more.
            mostRunning = Math.Max(mostRunning, Interlocked.Increment(ref running));
            await Task.Delay(20);
            Interlocked.Decrement(ref running);
            // The first attempt of value 1 throws after releasing its slot; the runner must retry
            // it, or 1 would be missing from the results.
            if (value == 1 && Interlocked.Increment(ref calls) == 1) throw new InvalidOperationException();
            return value;
        };
        var added = 0;
        // The int argument is the cap on parallel work that mostRunning is checked against.
        var runner = new ParallelTaskRunner(2);

        // The second argument is polled for new work: on its first call added goes from 0 to 1 and
        // Work(5) is returned, and later calls return nothing, so six results come back as 0 to 5.
        var results = await runner.GetResults(Enumerable.Range(0, 5).Select(Work),
            async () => added++ == 0 ? [Work(5)] : []);

        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, results);
        Assert.Equal(2, mostRunning);
        // An ArgumentException is not retried and surfaces from RunTasks.
        await Assert.ThrowsAsync<ArgumentException>(() => runner.RunTasks(new Func<Task>[] { () => Task.FromException(new ArgumentException()) }));
        // With retry on InvalidOperationException turned off, the exception type retried above now
        // propagates, even while another task is still delaying.
        var noRetry = new ParallelTaskRunner(new ParallelTaskRunnerConfiguration { RetryTaskOnInvalidOperationException = false });
        await Assert.ThrowsAsync<InvalidOperationException>(() => noRetry.RunTasks(new Func<Task>[] { () => Task.FromException(new InvalidOperationException()), () => Task.Delay(50) }));
    }

    [Fact]
    public async Task ParallelTaskRunner_StartsAsManyTasksAsThereAreFreeSlots()
    {
        var started = 0;
        var release = new TaskCompletionSource();
        // The one-minute interval keeps the runner from refilling slots on a timer, so the count
        // checked below can only come from the refill after the finished tasks.
        var runner = new ParallelTaskRunner(new ParallelTaskRunnerConfiguration { MaxDegreeOfParallelism = 4, CheckForNewTasksInterval = TimeSpan.FromMinutes(1) });
        Func<Task> waiting = () => { Interlocked.Increment(ref started); return release.Task; };

        // RunTasks is not awaited, so the assertion runs while the four waiting tasks still hold
        // their slots.
        var run = runner.RunTasks(Enumerable.Repeat<Func<Task>>(() => Task.CompletedTask, 4).Concat(Enumerable.Repeat(waiting, 4)));

        Assert.Equal(4, started); // all four slots the finished tasks left are filled in one pass
        // Completing release lets the waiting tasks finish so the run can return all eight; the
        // timeout turns a hang into a failure.
        release.SetResult();
        Assert.Equal(8, (await run.WaitAsync(TimeSpan.FromSeconds(20))).Count);
    }

    [Fact]
    public async Task ParallelTaskRunner_TaskThatAlwaysFails_EndsAfterConfiguredRetries_AndRestoresCap()
    {
        var attempts = 0;
        // Two retries means three attempts in all; with ThrowExceptionOnFaultedTask false, the run
        // returns the faulted task instead of throwing.
        var runner = new ParallelTaskRunner(new ParallelTaskRunnerConfiguration { MaxDegreeOfParallelism = 8, NumberOfTimesToRetryFaultedTasks = 2, ThrowExceptionOnFaultedTask = false });
        Func<Task> fails = async () => { await Task.Yield(); Interlocked.Increment(ref attempts); throw new ArgumentException(); };

        // Task.Run takes RunTasks off the test thread so WaitAsync can bound it.
        var run = Task.Run(() => runner.RunTasks(new[] { fails, () => Task.CompletedTask }));

        var results = await run.WaitAsync(TimeSpan.FromSeconds(20));
        // Three attempts are the first try plus two retries, and a cap of 8 afterwards shows that
        // any cap change made while retrying is undone.
        Assert.Equal((3, 8), (attempts, runner.Configuration.MaxDegreeOfParallelism));
        // Results keep input order: the failing task is faulted and the completed one is not.
        Assert.Equal(new[] { true, false }, results.Select(t => t.IsFaulted));
    }

    [Fact]
    public async Task TestRunner_RunsOneAtATime_AcrossRunners()
    {
        var log = new List<string>();
        TestRunner Runner(string name) => new(() => log.Add("init " + name), () => log.Add("end " + name));

        // Both runs start together; the expected log has one runner's init, test and end finish
        // before the other's init.
        await Task.WhenAll(Runner("a").Run(async () => { log.Add("test a"); await Task.Delay(50); }),
            Runner("b").Run(async () => { log.Add("test b"); await Task.Delay(50); }));

        // Either runner may go first, so the expected order is picked from the first log entry.
        Assert.Equal(log[0] == "init a" ? new[] { "init a", "test a", "end a", "init b", "test b", "end b" }
            : new[] { "init b", "test b", "end b", "init a", "test a", "end a" }, log);
    }

    [Fact]
    public async Task TestRunner_TestThrows_FinalizesAndFreesTheLock()
    {
        var finalized = 0;
        var runner = new TestRunner(() => { }, () => finalized++);

        // The end callback still runs when the test throws, and the exception reaches the caller.
        await Assert.ThrowsAsync<InvalidOperationException>(() => runner.Run(() => Task.FromException(new InvalidOperationException())));
        // This second run would hang if the failed run had kept the lock; the timeout turns that
        // into a failure.
        await runner.Run(() => { }).WaitAsync(TimeSpan.FromSeconds(10));

        // One end call per run, the failed one included.
        Assert.Equal(2, finalized);
    }

    [Fact]
    public void EFBackingMemberHelpers_StoresPropertiesAsJsonAndReadsThemBack()
    {
        var item = new ListRecordItem { Id = Guid.NewGuid() };
        var record = new ListRecord { Values = [item], ValueInfo = new() };

        // SetBackingValues writes the properties into their JSON backing members; clearing the
        // properties then shows that SetProperties rebuilds them from that JSON alone.
        EFBackingMemberHelpers.SetBackingValues(record);
        record.Values = null;
        record.ValueInfo = null;
        EFBackingMemberHelpers.SetProperties(record);

        Assert.Equal(item.Id, record.Values.Single().Id);
        Assert.NotNull(record.ValueInfo);
    }

    [Fact]
    public async Task ReflectionHelpers_FindCreateMapInvokeAndReadAttributes()
    {
        var library = new[] { typeof(ValidatorAttribute).Assembly };

        // GetAllWithAttribute and GetAllOfType search only the assemblies passed in;
        // CreateInstancesOf also constructs what it finds.
        Assert.Contains(typeof(MessagingNumberRecord), ReflectionHelpers.GetAllWithAttribute(typeof(ValidatorAttribute), library));
        Assert.Contains(typeof(IntegrationFilter_OnlyUsedForSerilizationToUiLayer), typeof(IIntegrationFilter).GetAllOfType(library));
        Assert.IsType<IntegrationFilter_OnlyUsedForSerilizationToUiLayer>(typeof(IIntegrationFilter).CreateInstancesOf<IIntegrationFilter>(library).Single());
        // Map copies properties whose names match and ignores ones with no match, such as Unknown.
        Assert.Equal("Main", new MessagingNumberRecord().Map(new { Name = "Main", Unknown = 1 }).Name);
        // InvokeAsync awaits the returned Task<int>, so Twice(21) yields 42.
        Assert.Equal(42, await typeof(GeneralHelperTests).GetMethod(nameof(Twice))!.InvokeAsync(null, 21));
        // For a method returning a plain Task, InvokeAsync yields null.
        Assert.Null(await typeof(Task).GetMethod(nameof(Task.Run), [typeof(Action)])!.InvokeAsync(null, (Action)(() => { })));
        // HasAttribute on an expression reads the attributes of the method it calls.
        Assert.True(((Expression<Action>)(() => EFBackingMemberHelpers_StoresPropertiesAsJsonAndReadsThemBack())).HasAttribute(typeof(FactAttribute)));
        Assert.True(typeof(MessagingNumberRecord).HasAttribute(typeof(ValidatorAttribute), false));
    }

    /// <summary>
    /// Public and static so GetMethod finds it by name with its default binding flags.
    /// </summary>
    public static Task<int> Twice(int value) => Task.FromResult(value * 2);

    [Fact]
    public void IdsRandomStringsAndVersionKeys()
    {
        var validator = new InlineValidator<BusinessEntity>();
        validator.RuleFor(m => m.InternalId).IsBusinessEntityInternalId();
        // A freshly generated internal id must pass the IsBusinessEntityInternalId rule.
        Assert.True(validator.Validate(new BusinessEntity { InternalId = InternalIdHelper.GenerateForBusinessEntity() }).IsValid);
        // Twelve characters, all uppercase letters or digits.
        Assert.Matches("^[A-Z0-9]{12}$", RandomHelper.UnsecureRandomString(12));

        var id = Guid.NewGuid();
        // Same id with versions 2 then 1; Sort must order them by version.
        var items = new List<VersionIdIndexItem> { new(id, 2), new(id, 1) };
        items.Sort();
        Assert.Equal(new[] { 1, 2 }, items.Select(i => i.Version));
        // Equality and hash code go by value, so a new item with the same id and version equals
        // the sorted one.
        Assert.True(new VersionIdIndexItem(id, 1) == items[0]);
        Assert.Equal(items[0].GetHashCode(), new VersionIdIndexItem(id, 1).GetHashCode());
    }

    [Fact]
    public void FileSystemHelper_WorksInATemporaryFolder()
    {
        // A fresh Guid name keeps runs from sharing a folder.
        var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        try
        {
            // EnsureDirectoryExists creates the folder and returns the same path; GetLocalFolder
            // with a path does the same for b.
            Assert.Equal(Path.Combine(folder, "a"), FileSystemHelper.EnsureDirectoryExists(Path.Combine(folder, "a")));
            Assert.Equal(Path.Combine(folder, "b"), FileSystemHelper.GetLocalFolder(Path.Combine(folder, "b")));
            Assert.True(Directory.Exists(Path.Combine(folder, "a")) && Directory.Exists(Path.Combine(folder, "b")));
            // Exactly one separator is appended to the folder.
            Assert.Equal(folder + Path.DirectorySeparatorChar, FileSystemHelper.GetFolderWithEndingSeperator(folder));
            // With no argument GetLocalFolder still returns a folder.
            Assert.False(string.IsNullOrEmpty(FileSystemHelper.GetLocalFolder()));
            // A name with a separator or one made only of whitespace is rejected.
            Assert.Equal(new[] { true, false, false }, new[] { "a.txt", "a/b.txt", " " }.Select(FileSystemHelper.IsValidFileName));
        }
        finally
        {
            // The recursive delete removes a and b even when an assert failed.
            Directory.Delete(folder, true);
        }
    }
}
