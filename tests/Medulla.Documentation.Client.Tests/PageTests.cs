using Bunit;
using Medulla.Documentation.Client.Pages;
using Medulla.Documentation.Client.Shared;

namespace Medulla.Documentation.Client.Tests;

/// <summary>
/// Tests of the layout and the pages, rendered over the shipped documentation.
/// </summary>
public class PageTests : DocsContext
{
    /// <summary>
    /// Once loaded, the layout shows the site, its categories and pages, the active page, and
    /// links built from the site's fields.
    /// </summary>
    [Fact]
    public void MainLayoutShowsTheSiteAndTheActivePage()
    {
        this.Navigation.NavigateTo("writing/add-a-page");

        IRenderedComponent<MainLayout> layout = this.Render<MainLayout>();

        layout.WaitForAssertion(() => Assert.Equal(2, layout.FindAll(".sidebar-category").Count));
        Assert.Equal("Medulla Docs", layout.Find(".d-lg-block a.h4").TextContent);
        Assert.Equal("Medulla", layout.Find(".d-lg-block nav a").TextContent);
        Assert.Equal(new[] { "Getting started", "Writing docs" }, layout.FindAll(".sidebar-category summary").Select(summary => summary.TextContent.Trim()));
        Assert.Equal(
            new[] { "getting-started/run-the-site", "writing/add-a-page", "writing/search" },
            layout.FindAll(".sidebar-article a").Select(link => link.GetAttribute("href")));
        Assert.Equal("writing/add-a-page", layout.Find(".sidebar-article a.text-bold").GetAttribute("href"));
        Assert.Equal(new[] { false, true }, layout.FindAll(".sidebar-category details").Select(details => details.HasAttribute("open")));
        Assert.Contains("The Medulla developers", layout.Find("footer").TextContent);
        Assert.Equal("https://github.com/example/medulla", layout.Find("footer li:last-child a").GetAttribute("href"));
        Assert.Equal("https://github.com/example/medulla/issues", layout.FindAll("a[target=_blank]")[2].GetAttribute("href"));
        Assert.EndsWith("/edit/main/src/Medulla.Documentation.Client/wwwroot/docs/writing/add-a-page.md", layout.FindAll("a[target=_blank]")[1].GetAttribute("href"));
    }

    /// <summary>
    /// The desktop search form navigates to the search page with the query encoded.
    /// </summary>
    [Fact]
    public void SearchFormNavigatesWithTheEncodedQuery()
    {
        IRenderedComponent<MainLayout> layout = this.Render<MainLayout>();

        layout.Find("#search").Change("a b&c");
        layout.Find("form").Submit();

        Assert.Equal(this.Navigation.BaseUri + "search?query=a+b%26c", this.Navigation.Uri);
    }

    /// <summary>
    /// The search page lists the matching pages, linked to their addresses, and none for no match.
    /// </summary>
    [Fact]
    public async Task SearchListsMatchingPages()
    {
        await this.Docs.InitializeAsync("docs/");

        this.Navigation.NavigateTo("search?query=MARKDOWN");
        IRenderedComponent<Search> search = this.Render<Search>();

        Assert.Equal(new[] { "writing/add-a-page" }, search.FindAll("#search-results a").Select(link => link.GetAttribute("href")));
        Assert.Equal("Add a page and describe the site", search.Find("#search-results h2").TextContent);

        this.Navigation.NavigateTo("search?query=no+page+holds+this");

        Assert.Empty(search.FindAll("#search-results li"));
    }

    /// <summary>
    /// An article renders its Markdown as HTML, and an unknown page shows the not-found text.
    /// </summary>
    [Fact]
    public async Task ArticleRendersMarkdownOrNotFound()
    {
        await this.Docs.InitializeAsync("docs/");

        IRenderedComponent<Article> article = this.Render<Article>(parameters => parameters.Add(page => page.Category, "writing").Add(page => page.Page, "add-a-page"));
        IRenderedComponent<Article> unknown = this.Render<Article>(parameters => parameters.Add(page => page.Category, "getting-started").Add(page => page.Page, "add-a-page"));

        Assert.Equal("The fields of site.json", article.FindAll(".markdown-body h2")[1].TextContent);
        Assert.Equal(2, article.FindAll(".markdown-body ol li").Count);
        Assert.Contains("no such page", unknown.Markup);
    }

    /// <summary>
    /// The home page lists every page of every category.
    /// </summary>
    [Fact]
    public async Task IndexListsEveryPage()
    {
        await this.Docs.InitializeAsync("docs/");

        IRenderedComponent<Pages.Index> index = this.Render<Pages.Index>();

        Assert.Equal(
            new[] { "getting-started/run-the-site", "writing/add-a-page", "writing/search" },
            index.FindAll(".content a").Select(link => link.GetAttribute("href")));
    }
}
