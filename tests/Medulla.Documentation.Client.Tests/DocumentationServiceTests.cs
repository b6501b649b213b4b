/*
 * Tests DocumentationService against the shipped site.json and Markdown files, which the inherited
 * context's handler reads from disk. Each test takes the service from the context's container and
 * loads it on the docs/ base path, then checks its site, search results, active-address rules or
 * edit link; one test makes a page file answer 404 to see the load fail.
 */
using Medulla.Documentation.Client.Models;
using Medulla.Documentation.Client.Services;

namespace Medulla.Documentation.Client.Tests;

/// <summary>
/// Tests of DocumentationService on the shipped documentation.
/// </summary>
public class DocumentationServiceTests : DocsContext
{
    /// <summary>
    /// Loading reads site.json and every page, sets each page's category, then Ready.
    /// </summary>
    [Fact]
    public async Task InitializeAsyncLoadsTheShippedDocs()
    {
        DocumentationService docs = this.Docs;
        Assert.False(docs.Ready);

        // The relative "docs/" is joined to the client's base address, so the handler reads
        // wwwroot/docs/site.json and each page file.
        await docs.InitializeAsync("docs/");

        Assert.True(docs.Ready);
        Assert.Equal("Medulla Docs", docs.Site.Title);
        Assert.Equal("Medulla", docs.Site.Product);
        Assert.Equal("src/Medulla.Documentation.Client/wwwroot/docs", docs.Site.DocumentationPath);
        Assert.Equal(new[] { "getting-started", "writing" }, docs.Site.Categories.Select(category => category.Name));
        Assert.Equal(new[] { "add-a-page", "search" }, docs.Site.Categories[1].Pages.Select(page => page.Name));
        foreach (DocumentationCategory category in docs.Site.Categories)
        {
            foreach (DocumentationPage page in category.Pages)
            {
                Assert.Same(category, page.Category);
                // The service stores the fetched text unchanged, so it must equal the file's text
                // exactly.
                Assert.Equal(File.ReadAllText(Path.Combine(WwwrootHandler.Root, "docs", category.Name, page.Name + ".md")), page.Content);
            }
        }
    }

    /// <summary>
    /// Search looks in title, intro and content, ignoring case, in the site's order.
    /// </summary>
    [Fact]
    public async Task SearchMatchesTitleIntroAndContentIgnoringCase()
    {
        DocumentationService docs = this.Docs;
        await docs.InitializeAsync("docs/");

        Assert.Equal(new[] { "search" }, docs.Search("How search works").Select(page => page.Name));
        Assert.Equal(new[] { "run-the-site" }, docs.Search("on your own machine").Select(page => page.Name));
        Assert.Equal(new[] { "add-a-page" }, docs.Search("used by the link that").Select(page => page.Name));
        Assert.Equal(new[] { "search" }, docs.Search("HOW SEARCH WORKS").Select(page => page.Name));
        Assert.Empty(docs.Search("no page holds this"));
        // An empty string is contained in every string, so every page matches, in category then
        // page order.
        Assert.Equal(new[] { "run-the-site", "add-a-page", "search" }, docs.Search(string.Empty).Select(page => page.Name));
    }

    /// <summary>
    /// The active category and page, and the edit link, follow the current address.
    /// </summary>
    [Fact]
    public async Task ActiveRulesAndEditLinkFollowTheAddress()
    {
        DocumentationService docs = this.Docs;
        // Before loading, Github and DocumentationPath are null and no page is active, so both
        // fill in empty and the file falls back to site.json.
        Assert.Equal("/edit/main//site.json", docs.GetGithubEditLink());

        await docs.InitializeAsync("docs/");
        DocumentationCategory start = docs.Site.Categories[0];
        DocumentationCategory writing = docs.Site.Categories[1];
        // The query and fragment are cut off, leaving writing/search, whose first segment is
        // writing.
        this.Navigation.NavigateTo("writing/search?query=x#top");

        Assert.True(docs.IsCategoryActive(writing));
        Assert.False(docs.IsCategoryActive(start));
        Assert.True(docs.IsPageActive(writing.Pages[1]));
        Assert.False(docs.IsPageActive(writing.Pages[0]));
        // The whole category/name path is compared, so a same-named page in another category is
        // not active.
        Assert.False(docs.IsPageActive(new DocumentationPage { Name = "search", Category = start }));
        Assert.Equal("https://github.com/example/medulla/edit/main/src/Medulla.Documentation.Client/wwwroot/docs/writing/search.md", docs.GetGithubEditLink());

        // The path becomes search, which names no category and no page, so the edit link points at
        // site.json.
        this.Navigation.NavigateTo("search?query=writing");

        Assert.False(docs.IsCategoryActive(writing));
        Assert.Equal("https://github.com/example/medulla/edit/main/src/Medulla.Documentation.Client/wwwroot/docs/site.json", docs.GetGithubEditLink());
    }

    /// <summary>
    /// A missing page file fails the load and leaves the service not Ready.
    /// </summary>
    [Fact]
    public async Task MissingPageFileFailsTheLoad()
    {
        this.Handler.Missing = "/docs/writing/search.md";

        // The 404 makes GetStringAsync throw before Site and Ready are set.
        await Assert.ThrowsAsync<HttpRequestException>(() => this.Docs.InitializeAsync("docs/"));

        Assert.False(this.Docs.Ready);
    }
}
