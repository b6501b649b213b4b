/*
 * Starts the WebAssembly app with App mounted on the #app element, and registers an HttpClient
 * based at the host's address and the DocumentationService, both scoped.
 */
using Medulla.Documentation.Client;
using Medulla.Documentation.Client.Services;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;

WebAssemblyHostBuilder builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<App>("#app");

builder.Services.AddScoped(services => new HttpClient { BaseAddress = new Uri(builder.HostEnvironment.BaseAddress) });
builder.Services.AddScoped<DocumentationService>();

await builder.Build().RunAsync();
