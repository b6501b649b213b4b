using System.Net;
using Bunit;
using Medulla.Documentation.Client.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;

namespace Medulla.Documentation.Client.Tests;

/// <summary>
/// A bunit context whose services are joined as Program.cs joins them, with the HttpClient
/// serving the shipped wwwroot files from disk.
/// </summary>
public class DocsContext : BunitContext
{
    /// <summary>
    /// Registers the HttpClient over a <see cref="WwwrootHandler"/> and the DocumentationService.
    /// </summary>
    public DocsContext()
    {
        this.Services.AddScoped(services => new HttpClient(this.Handler) { BaseAddress = new Uri(services.GetRequiredService<NavigationManager>().BaseUri) });
        this.Services.AddScoped<DocumentationService>();
    }

    /// <summary>
    /// The handler behind the app's HttpClient.
    /// </summary>
    public WwwrootHandler Handler { get; } = new();

    /// <summary>
    /// The app's documentation service.
    /// </summary>
    public DocumentationService Docs => this.Services.GetRequiredService<DocumentationService>();

    /// <summary>
    /// The app's navigation manager.
    /// </summary>
    public NavigationManager Navigation => this.Services.GetRequiredService<NavigationManager>();
}

/// <summary>
/// Serves the client project's wwwroot folder from disk, answering 404 for a missing file.
/// </summary>
public class WwwrootHandler : HttpMessageHandler
{
    /// <summary>
    /// The client project's wwwroot folder, found above the test's output folder.
    /// </summary>
    public static readonly string Root = FindRoot();

    /// <summary>
    /// A request path to answer with 404 although its file exists.
    /// </summary>
    public string Missing { get; set; }

    /// <summary>
    /// Answers with the file that the request's path names.
    /// </summary>
    protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        string path = Path.Combine(Root, request.RequestUri.AbsolutePath.TrimStart('/'));
        if (request.RequestUri.AbsolutePath == this.Missing || !File.Exists(path))
        {
            return Task.FromResult(new HttpResponseMessage(HttpStatusCode.NotFound));
        }

        return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(File.ReadAllText(path)) });
    }

    /// <summary>
    /// Walks up from the output folder to the repository's client wwwroot folder.
    /// </summary>
    private static string FindRoot()
    {
        DirectoryInfo directory = new(AppContext.BaseDirectory);
        while (!Directory.Exists(Path.Combine(directory.FullName, "src", "Medulla.Documentation.Client", "wwwroot")))
        {
            directory = directory.Parent;
        }

        return Path.Combine(directory.FullName, "src", "Medulla.Documentation.Client", "wwwroot");
    }
}
