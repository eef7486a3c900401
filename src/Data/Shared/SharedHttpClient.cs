using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Evvovel.Core.Data.Shared;

public static class SharedHttpClient
{
    private static HttpClient client;

    private static Dictionary<string, HttpClient> NamedClients = [];

    /// <summary>
    /// Since Shared projects are compiled in both Core backends and Web, we have to set DefaultClientTimeout from the proper place 
    /// depending on the location where the shared project is being compiled.
    /// 
    /// Web - places the setting for this value in appsettings.json
    /// .NET backends (i.e. Reports, APIs) - places the setting for this value in ConfigureServices (since appsettings.json is inconsistent at various locations).
    /// </summary>
    public static TimeSpan DefaultClientTimeout
    {
        get;
        set;
    } = TimeSpan.FromMinutes(2);

    /// <summary>
    /// This only works if the <see cref="ClientFactory"/> is set
    /// 
    /// NOTE: Timeout is applied based on the first registration of the HttpClient
    /// at application startup, or the first use of the client if created manually.
    /// Passing a timeout with this function will change the timeout after this function.
    /// 
    /// If this client is being used from a backend (i.e. Reports, APIs), the default timeout is set in ConfigureServices.
    /// If this client is being used from Web, the default timeout is set in appsettings.json.
    /// 
    /// It is important that this is synchronized, because this function is called in multiple locations. If the default timeout
    /// is different between these two systems, the timeouts will represent the last set on each HttpClient.
    /// 
    /// It is recommended to use the timeouts from this function primarily for 'long-running' type of operations, otherwise the default timeouts
    /// will be sufficient.
    /// </summary>
    /// <param name="name"></param>
    /// <param name="timeout"></param>
    /// <returns></returns>
    public static HttpClient GetNamedClient(string name, TimeSpan timeout = default)
    {
        // With a factory set, every call yields a fresh factory client and NamedClients is
        // bypassed; a passed timeout is applied to that instance only.
        if (ClientFactory != null)
        {
            var factoryClient = ClientFactory.CreateClient(name);

            if (timeout != default)
            {
                factoryClient.Timeout = timeout;
            }

            return factoryClient;
        }

        // Lock guards the dictionary from concurrent first use; the first caller's timeout sticks,
        // and later timeouts for the same name are ignored.
        lock (NamedClients)
        {
            // As per https://docs.microsoft.com/en-us/dotnet/framework/network-programming/using-httpclient-in-applications-connecting-to-web-resources
            // we shouldn't be recreating these all the time, so we store them in a dictionary.
            if (NamedClients.ContainsKey(name) == true)
                return NamedClients[name];

            if (timeout == default)
            {
                timeout = DefaultClientTimeout;
            }

            var client = CreateNewClient(timeout);

            NamedClients[name] = client;

            return NamedClients[name];
        }
    }

    /// <summary>
    /// Sometimes you will have a client provided via DI/injection.
    /// When you injected the client where you ended up needing it, you can
    /// register the client so it can be used by other services that didn't get it injected. 
    /// 
    /// Normally do not use this function
    /// </summary>
    /// <param name="name"></param>
    /// <param name="client"></param>
    public static void RegisterHttpClient(string name, HttpClient client)
    {
        // Replacing a client disposes the old one unless it is the same instance, so holders of
        // the old reference must not keep using it.
        lock (NamedClients)
        {
            if (NamedClients.ContainsKey(name) == true)
            {
                var oldClient = NamedClients[name];

                if (oldClient != client)
                {
                    oldClient?.Dispose();
                }
            }

            NamedClients[name] = client;
        }
    }

    public static HttpClient Client
    {
        get
        {
            // The factory takes precedence even over a client given to SetClient.
            var factoryClient = ClientFactory?.CreateClient();

            if (factoryClient != null)
                return factoryClient;

            // SetClient's client beats the lazy default.
            return client ?? HttpClientLazy.Value;
        }
    }

    public static IHttpClientFactory ClientFactory
    {
        get;
        set;
    }

    /// <summary>
    /// Must be called at program start time.
    /// 
    /// Governor passes already built HttpClient to all of its child processes.
    /// </summary>
    /// <param name="client"></param>
    public static void SetClient(HttpClient client)
    {
        SharedHttpClient.client = client;
    }

    /// <summary>
    /// This tells the static shared client to reset itself, used when changing
    /// the timeout settings. It will next use the default client settings on the next call.
    /// </summary>
    public static void ResetInternalClients()
    {
        // Dispose of the client just for thoroughness, though all gets disposed when process ends
        client?.Dispose();

        // Set the client to null, so can start lazy-loading new one the next time this shared class is accessed
        client = null;

        // Only rebuilds the lazy client if it was ever created; an untouched one will already read
        // the current DefaultClientTimeout.
        if (HttpClientLazy.IsValueCreated)
        {
            HttpClientLazy.Value?.Dispose();

            // Fresh Lazy so the next access builds a client with the current DefaultClientTimeout.
            HttpClientLazy = new(() => CreateNewClient(DefaultClientTimeout));
        }
    }

    /// <summary>
    /// Default implementation that is used if nothing else is injected at startup
    /// </summary>
    /// <returns></returns>
    private static Lazy<HttpClient> HttpClientLazy
    {
        get;
        set;
    } = new(() => CreateNewClient(DefaultClientTimeout));

    /// <summary>
    /// This is globalized so that other parts of the system (i.e. Evvovel.Core.Tests) can access it without dependency injection.
    /// This default will be used when no injected handler is provided.
    /// 
    /// NOTE: If this is configured with default settings, there could be an issue with the IP addresses to
    /// which they resolve being 'stuck' for an extended period. Make sure these are still configured appropriately.
    /// 
    /// See https://learn.microsoft.com/en-us/dotnet/core/compatibility/networking/6.0/socketshttphandler-pooling
    /// </summary>
    public static SocketsHttpHandler DefaultSocketsHandler
    {
        // Shared by every default client; those clients do not dispose it.
        get;
        set;
    } = new()
    {
        PooledConnectionLifetime = TimeSpan.FromMinutes(30),
        PooledConnectionIdleTimeout = TimeSpan.FromMinutes(2),
        MaxConnectionsPerServer = 16,
    };

    /// <summary>
    /// Set this to create a new client (primarily used for testing)
    /// 
    /// By default it gets set to the CreateDefaultClient;
    /// </summary>
    public static Func<HttpClient> ClientCreator
    {
        // Reads DefaultClientTimeout when invoked; CreateNewClient then sets the timeout it was given.
        get;
        set;
    } = () => CreateDefaultClient(DefaultClientTimeout);

    internal static HttpClient CreateDefaultClient(TimeSpan timeout)
    {
        return new HttpClient(DefaultSocketsHandler, disposeHandler: false)
        {
            Timeout = timeout,
        };
    }

    private static HttpClient CreateNewClient(TimeSpan timeout)
    {
        // The creator's new client gets the timeout asked for, as the factory path does.
        var client = ClientCreator?.Invoke() ?? CreateDefaultClient(timeout);
        client.Timeout = timeout;
        return client;
    }
}
