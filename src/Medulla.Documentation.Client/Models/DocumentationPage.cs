namespace Medulla.Documentation.Client.Models;

/// <summary>
/// A page of the documentation, written in Markdown.
/// </summary>
public class DocumentationPage
{
    /// <summary>
    /// The page's file name without its extension, and the last segment of its address.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// The page's full title.
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// The title shown in the sidebar and the breadcrumbs.
    /// </summary>
    public string ShortTitle { get; set; }

    /// <summary>
    /// A sentence or two on what the page is about.
    /// </summary>
    public string Intro { get; set; }

    /// <summary>
    /// The category that holds the page, set while loading.
    /// </summary>
    public DocumentationCategory Category { get; set; }

    /// <summary>
    /// The page's Markdown text.
    /// </summary>
    public string Content { get; set; }
}
