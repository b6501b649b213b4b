using System.Net.Http.Json;
using Medulla.Documentation.Client.Models;
using Microsoft.AspNetCore.Components;

namespace Medulla.Documentation.Client.Services;

/// <summary>
/// Loads the documentation site from the app's own files and answers the layout's and the
/// pages' questions about it: search, the active category and page, and the edit link.
/// </summary>
public class DocumentationService
{
    private readonly HttpClient http;

    private readonly NavigationManager navigation;

    /// <summary>
    /// Creates the service over the app's HttpClient and NavigationManager.
    /// </summary>
    public DocumentationService(HttpClient http, NavigationManager navigation)
    {
        this.http = http;
        this.navigation = navigation;
    }

    /// <summary>
    /// The loaded site, or an empty site until it is loaded.
    /// </summary>
    public DocumentationSite Site { get; private set; } = new();

    /// <summary>
    /// Whether InitializeAsync has loaded the site and every page.
    /// </summary>
    public bool Ready { get; private set; }

    /// <summary>
    /// Reads {basePath}site.json, then each page's Markdown from {basePath}{category}/{page}.md.
    /// </summary>
    public async Task InitializeAsync(string basePath)
    {
        DocumentationSite site = await this.http.GetFromJsonAsync<DocumentationSite>(basePath + "site.json");
        foreach (DocumentationCategory category in site.Categories)
        {
            foreach (DocumentationPage page in category.Pages)
            {
                page.Content = await this.http.GetStringAsync($"{basePath}{category.Name}/{page.Name}.md");
                page.Category = category;
            }
        }

        this.Site = site;
        this.Ready = true;
    }

    /// <summary>
    /// The pages, in the site's order, whose title, intro or content holds the query, ignoring case.
    /// </summary>
    public IEnumerable<DocumentationPage> Search(string query)
    {
        return this.Site.Categories
            .SelectMany(category => category.Pages)
            .Where(page => page.Title.Contains(query, StringComparison.OrdinalIgnoreCase)
                || page.Intro.Contains(query, StringComparison.OrdinalIgnoreCase)
                || page.Content.Contains(query, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Whether the current address lies in the category.
    /// </summary>
    public bool IsCategoryActive(DocumentationCategory category)
    {
        return this.GetCurrentPath().Split('/')[0] == category.Name;
    }

    /// <summary>
    /// Whether the current address is the page's own.
    /// </summary>
    public bool IsPageActive(DocumentationPage page)
    {
        return this.GetCurrentPath() == $"{page.Category.Name}/{page.Name}";
    }

    /// <summary>
    /// The address that edits the current page's file on GitHub, or the site file off a page.
    /// </summary>
    public string GetGithubEditLink()
    {
        DocumentationPage page = this.Site.Categories.SelectMany(category => category.Pages).FirstOrDefault(this.IsPageActive);
        string file = page is null ? "site.json" : $"{page.Category.Name}/{page.Name}.md";
        return $"{this.Site.Github}/edit/main/{this.Site.DocumentationPath}/{file}";
    }

    /// <summary>
    /// The current address relative to the base, without its query or fragment.
    /// </summary>
    private string GetCurrentPath()
    {
        string path = this.navigation.ToBaseRelativePath(this.navigation.Uri);
        return path.Split('?', '#')[0];
    }
}
